using UnityEngine;
using System.Collections;

/// <summary>
/// Waits three seconds, links to the spawned runner, records its start time and then hides itself.
/// </summary>
public class CubeOfStart : MonoBehaviour
{
	public GameObject objRunner;//奔跑者对象
	public Runner scriptRunner;//奔跑者脚本
	
	// Use this for initialization
	IEnumerator Start ()
	{
		//暂停3秒钟，然后继续
		yield return new WaitForSeconds(3);
		//调试信息输出：开始时间
		Debug.Log("StartTime = " + Time.timeSinceLevelLoad);//场景的游戏进行时间
		// Depends on a runner clone existing by then; if none is found, the next line throws.
		objRunner=GameObject.Find("Runner(Clone)");//寻找名为奔跑者克隆体的游戏对象
		//获取奔跑者脚本(Runner)
		scriptRunner=objRunner.GetComponent<Runner>();
		//奔跑者脚本的开始时间
		scriptRunner.startTimeOfRunner=Time.timeSinceLevelLoad;
		//使此立方体对象假
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
