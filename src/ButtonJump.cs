using UnityEngine;

/// <summary>
/// Jump fires once on press and then repeats every frame while held, so hold time can shape the
/// jump.
/// </summary>
public class ButtonJump : MonoBehaviour
{
	//声明奔跑者对象和脚本
	public GameObject objRunner;
	public Runner scriptRunner;
	private bool buttonPressing = false;//自我设计的一个按钮按下状态
	
	// Update is called once per frame
	//更新会不断地调用奔跑者跳跃曲线方法
	void Update ()
	{
		//没有使用keydown与keyup
		if (buttonPressing) {
			// Unlike drift, releasing calls no key-up method; it only stops these repeated calls.
			scriptRunner.JumpKeying ();
		}
	}
	
	//按钮们获取按钮的触发isDown，状态
	void OnPress (bool isDown)
	{
		//引用不为null，奔跑者存在
		if (scriptRunner != null) {
			//按下触发
			if (isDown) {
				//调用方法
				scriptRunner.JumpKeyDown ();
				//自我按钮状态设为按下
				buttonPressing = true;
			}
			//松开触发
			if (!isDown) {
				//自我按钮状态设假
				buttonPressing = false;
			}
		}
	}
}
