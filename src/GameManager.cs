/*
 * Spawns the player in single mode, or turns on the shared scripts in multi mode. It then reads
 * the last saved finish time to choose which one of five rival ghosts stays visible and how fast
 * the history ghost runs. After a wait, it hands the local runner to the buttons and cameras and
 * starts the ghosts moving.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour 
{
	public static int playerCount = 0; // 玩家人数
	/// <summary>
	/// Static, so the value set by BtnSingleMode or BtnMultiMode survives scene loads; it is Single
	/// (0) until one of them is clicked.
	/// </summary>
	static public GameManager.GameMode gameMode; // 当前游戏模式（单机／多机）
	public GameObject playerPref; // 玩家prefab
	public GameObject generalscripts;		// 通用脚本对象
	// 按钮脚本相关
	public ButtonDrift btnDrift;
	public ButtonHighSpeed btnHighSpeed;
	public ButtonJump btnJump;
	public ButtonSprint btnSprint;
	
	// 镜头脚本
	public PositionFollowX pfX;
	public PositionFollow pf;
	
	public GameObject runnerShadow1;
	public GameObject runnerShadow2;
	public GameObject runnerShadow3;
	public GameObject runnerShadow4;
	public GameObject runnerShadow5;
	
	public GameObject runnerShadowLS;
	/// <summary>
	/// Stays 0 when no time is saved or the saved time is 0, which leaves runnerShadowLS standing
	/// still.
	/// </summary>
	float velOfRunnerShadLS;
	/// <summary>
	/// Stays 1000 when no past time is saved, so the rank check below shows rival ghost 1 only.
	/// </summary>
	float TimeOfRunnerShadLS = 1000f;
	
	
	public enum GameMode
	{
		Single = 0,		// 单机
		Multi	= 1,	// 多机(局域网)
	}
	
	IEnumerator Start(){
		if (GameManager.gameMode == GameManager.GameMode.Single)
		{
			GameObject runner = Instantiate(playerPref) as GameObject;
			runner.transform.position = new Vector3(1, 4, 0);
			generalscripts.SetActive(false);
		}
		else
		{
			generalscripts.SetActive(true);
		}
		
		// Runner overwrites this key on every finish, so the history ghost follows the most recent
		// run, not the best one. Its speed is 1000 divided by the time: a saved 90 s gives about
		// 11.11.
		if (PlayerPrefs.HasKey("DR_EndTimeOfRunner"))
		{
			TimeOfRunnerShadLS = PlayerPrefs.GetFloat("DR_EndTimeOfRunner");
			Debug.Log ("LiShiTime:" + TimeOfRunnerShadLS);
			if (TimeOfRunnerShadLS != 0)
			{		
				velOfRunnerShadLS = 1000f / TimeOfRunnerShadLS;
				Debug.Log ("LiShiV:" + velOfRunnerShadLS);
			}
		}
		
		// Each rival speed set below, times its threshold here, is about 1000: 7.69×130, 10×100,
		// 12.5×80, 15.38×65 and 16.898×59.18. A saved 90 s falls in the 80 band, so only
		// runnerShadow3 stays active. Anything under 59.18, including a saved 0, hides all five.
		if (TimeOfRunnerShadLS >= 130)
		{
			runnerShadow2.SetActive(false);
			runnerShadow3.SetActive(false);
			runnerShadow4.SetActive(false);
			runnerShadow5.SetActive(false);			
			Debug.Log ("只显示1猪八戒");
		}
		else if (TimeOfRunnerShadLS >= 100)
		{
			runnerShadow1.SetActive(false);
			runnerShadow3.SetActive(false);
			runnerShadow4.SetActive(false);
			runnerShadow5.SetActive(false);		
			Debug.Log ("只显示2沙和尚");	
		}
		else if (TimeOfRunnerShadLS >= 80)
		{
			runnerShadow1.SetActive(false);
			runnerShadow2.SetActive(false);
			runnerShadow4.SetActive(false);
			runnerShadow5.SetActive(false);	
			Debug.Log ("只显示3白龙马");	
		}
		else if (TimeOfRunnerShadLS >= 65)
		{
			runnerShadow1.SetActive(false);
			runnerShadow2.SetActive(false);
			runnerShadow3.SetActive(false);
			runnerShadow5.SetActive(false);		
			Debug.Log ("只显示4孙悟空");
		}
		else if (TimeOfRunnerShadLS >= 59.18f)
		{
			runnerShadow1.SetActive(false);
			runnerShadow2.SetActive(false);
			runnerShadow3.SetActive(false);
			runnerShadow4.SetActive(false);		
			Debug.Log ("只显示5 Z灵");
		}
		else
		{
			runnerShadow1.SetActive(false);
			runnerShadow2.SetActive(false);
			runnerShadow3.SetActive(false);
			runnerShadow4.SetActive(false);
			runnerShadow5.SetActive(false);	
			Debug.Log ("全都不显示，只留历史记录");	
		}
		
		
		// The tag search runs only after this wait, so runners instantiated in the meantime are
		// included.
		yield return new WaitForSeconds(2f);	
		GameObject[] runners = GameObject.FindGameObjectsWithTag("Runner");
		// In single mode every Runner-tagged object passes the test. The buttons and cameras
		// therefore end up on the last one found, and the ghost speeds are set again one second
		// after each match.
		foreach (GameObject runner in runners)
		{
			// 如果是单机或者“自己”的“玩家”角色
			if ((GameManager.gameMode == GameManager.GameMode.Single) || (GameManager.gameMode == GameManager.GameMode.Multi && runner.networkView.isMine))
		    {
				Runner script = runner.GetComponent<Runner>();

				btnDrift.scriptRunner = script;
				btnHighSpeed.scriptRunner = script;
				btnJump.scriptRunner = script;
				btnSprint.scriptRunner = script;
			
				// 设定镜头目标是玩家角色
				pfX.objTarget = runner;
				pf.objTarget = runner;
				yield return new WaitForSeconds(1f);
					runnerShadow1.rigidbody.velocity = new Vector3(7.69f, 0, 0);
					runnerShadow2.rigidbody.velocity = new Vector3(10, 0, 0);
					runnerShadow3.rigidbody.velocity = new Vector3(12.5f, 0, 0);
					runnerShadow4.rigidbody.velocity = new Vector3(15.38f, 0, 0);
					runnerShadow5.rigidbody.velocity = new Vector3(16.898f, 0, 0);
					runnerShadowLS.rigidbody.velocity = new Vector3(velOfRunnerShadLS, 0, 0);
			}
		}
	}
}
