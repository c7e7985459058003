//按钮加载场景脚本
using UnityEngine;

/// <summary>
/// Hides the optional object first so it is not shown while the scene name is loaded.
/// </summary>
public class ButtonLoadLevel : MonoBehaviour
{
	
	public string nameOfScene;//声明nameofscene为欲加载场景名字
	public GameObject objToFalse;//声明目标假对象
	
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	//允许点击
	void OnClick ()
	{
		//如果对象不为null
		if (objToFalse) {
			//对象设为假
			objToFalse.SetActive (false);
		}
		// The scene must be in the build settings or loading fails.
		Application.LoadLevel (nameOfScene);		//加载场景
	}
}
