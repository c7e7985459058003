//运动结束处理脚本
using UnityEngine;

/// <summary>
/// Hides the top-right HUD and speed panel when this device's runner enters the destination trigger.
/// </summary>
public class EndOfRunner : MonoBehaviour
{
	//声明右上角锚点对象和速度面板对象
	public GameObject objAnchorTopRight;
	public GameObject objPanelVelocity;
	
	// Use this for initialization
	void Start ()
	{
		//初始化为场景中查找到的对象
		objAnchorTopRight=GameObject.Find("Anchor_TopRight");
		// Find returns only active objects, so missing ones stay null and are skipped by the
		// checks below.
		objPanelVelocity=GameObject.Find("Panel_Velocity");
	}
	
	// Update is called once per frame
	void Update ()
	{//未使用
	
	}
	
	//进入碰撞(碰撞目标结束立方体)
	void OnTriggerEnter (Collider collider)
	{	//碰撞器的游戏对象名为目的地结束立方体
		if (collider.gameObject.name == "CubeOfDestination" && ((GameManager.gameMode == GameManager.GameMode.Single) || (GameManager.gameMode == GameManager.GameMode.Multi && networkView.isMine))) {
			//如果对象不为null
			if (objAnchorTopRight) {
				objAnchorTopRight.SetActive(false);
			}//那么改成假
			if (objPanelVelocity) {
				objPanelVelocity.SetActive(false);
			}
		}    
	}
}
