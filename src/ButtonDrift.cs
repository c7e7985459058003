using UnityEngine;

/// <summary>
/// Drift is held down: pressing starts it, Update repeats it each frame, and releasing ends it.
/// </summary>
public class ButtonDrift : MonoBehaviour
{

	public GameObject objRunner;//奔跑者对象
	public Runner scriptRunner;//奔跑者脚本
	private bool buttonPressing = false;//自我设计的按下状态

	
	// Update is called once per frame
	void Update ()
	{	//按下状态时持续调用奔跑者漂移方法
		// The flag is set only by OnPress, so DriftKeying runs only between press and release.
		if (buttonPressing) {
			scriptRunner.DriftKeying ();
		}
	}
	
	//按钮按下时候调用OnPress方法，isDown参数为是否按下		
	void OnPress (bool isDown)
	{
		//如果引用不为null
		if (scriptRunner != null) {
			//如果isDown为true
			if (isDown) {
				//调用奔跑者向下漂移，调用此按钮所引用的脚本的对应方法
				scriptRunner.DriftKeyDown ();
				//自我按下
				buttonPressing = true;
			} 
			//否则如果isDown为false
			if (!isDown) {
				//自我按下设为false
				buttonPressing = false;
				//奔跑者停止向下漂移
				scriptRunner.DriftKeyUp ();
			}
		}
	}
}
