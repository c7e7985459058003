/*
 * Relays button press and release to the runner's sprint key-down and key-up; does nothing without
 * an assigned runner.
 */
using UnityEngine;

public class ButtonSprint : MonoBehaviour
{
	//声明对象和脚本
	public GameObject objRunner;
	public Runner scriptRunner;

	void OnPress (bool isDown)
	{
		//如果引用不为null
		if (scriptRunner != null) {
			//isDown为true
			if (isDown) {
				scriptRunner.SprintKeyDown ();//按下冲刺键
			}   
			//isDown为false
			if (!isDown) {
				scriptRunner.SprintKeyUp();//松开冲刺键
			}
		}    
	}

}
