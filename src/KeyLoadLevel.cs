//按下键切换
using UnityEngine;

/// <summary>
/// The K key loads the named scene, which is useful for testing without touch.
/// </summary>
public class KeyLoadLevel : MonoBehaviour
{
	//声明字符串场景名字
	public string nameOfScene;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		//按下k键
		if (Input.GetKeyDown (KeyCode.K)) {
			Application.LoadLevel (nameOfScene);//加载场景字符串
		}
	}
}
