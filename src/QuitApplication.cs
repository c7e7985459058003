using UnityEngine;
using System.Collections;

/// <summary>
/// Back or Escape shows the quit label, and a second press within three seconds quits.
/// </summary>
public class QuitApplication : MonoBehaviour
{
	
	//声明objquit退出
	public GameObject objQuitLabel;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		//按下esc键，并且退出标签不为null
		if (Input.GetKeyDown (KeyCode.Escape) && objQuitLabel) {
			//如果退出标签是假的
			if (!objQuitLabel.activeSelf) {
				objQuitLabel.SetActive (true);//退出标签设置成真的
				// Started by name, so it can hide the label again after the delay.
				StartCoroutine ("SetActiveFalse");
			} else {
				// Quit has no effect in the editor, so only the log shows there.
				Application.Quit ();//退出应用
				Debug.Log ("Quit");
			}
		}
	}
	
	//开始假的设置活跃协同方法
	IEnumerator SetActiveFalse ()
	{
		//暂停3秒钟，然后继续
		yield return new WaitForSeconds(3);
		objQuitLabel.SetActive (false);
	}
}
