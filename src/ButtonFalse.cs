//按钮设为假脚本
using UnityEngine;

/// <summary>
/// Hides the assigned object when this control is clicked; objFalse must be set.
/// </summary>
public class ButtonFalse : MonoBehaviour
{
	public GameObject objFalse;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	//鼠标-手机触屏点击对象有效
	void OnClick ()
	{	
		//设置对象假
		objFalse.SetActive (false);
	}
}
