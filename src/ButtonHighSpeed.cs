//按钮高速处理脚本
using UnityEngine;

public class ButtonHighSpeed : MonoBehaviour
{
	//声明奔跑者对象和奔跑者脚本
	public GameObject objRunner;
	public Runner scriptRunner;
	
	//按钮按下调用此方法，isDown参数为是否按下
	void OnPress (bool isDown)
	{
		//如果按下，并且脚本引用不为null
		if (scriptRunner != null && isDown) {
			// Acts only on the press; release is ignored, so each tap makes exactly one call.
			scriptRunner.HighSpeedAbout ();//按下高速按钮，调用奔跑者高速加速方法
		}
	}
}
