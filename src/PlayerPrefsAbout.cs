using UnityEngine;

/// <summary>
/// Sets the music and sound keys to 1 on first launch so other scripts find them on.
/// </summary>
public class PlayerPrefsAbout : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		//如果存储中没有背景音乐键
		if (!PlayerPrefs.HasKey ("DR_BGMusic")) {
			Debug.Log ("first1");			
			//首次开启游戏时初始化为1
			PlayerPrefs.SetInt ("DR_BGMusic", 1);
		}
		if (!PlayerPrefs.HasKey ("DR_SoundEffect")) {
			Debug.Log ("first2");
			//初始化为1
			PlayerPrefs.SetInt ("DR_SoundEffect", 1);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
