//音乐开关处理脚本
using UnityEngine;

/// <summary>
/// Shows and toggles the saved music switch; key DR_BGMusic holds 1 for on and anything else for
/// off.
/// </summary>
public class BGMusic : MonoBehaviour
{
	public UILabel mBGMusic;//开关类型标签
	public GameObject objMainCamera;//游戏对象主摄像机对象
	private AudioSource AS_BGMusic;//音源组件

	// Use this for initialization
	void Start ()
	{
		// A missing key reads as 0, so the label shows off until something stores 1.
		Debug.Log ("DR_BGMusic " + PlayerPrefs.GetInt ("DR_BGMusic"));
		//如果存储为1，那么开关标签设置为开
		if (PlayerPrefs.GetInt ("DR_BGMusic") == 1) {
			mBGMusic.text = "开";//是开
			Debug.Log ("DR_BGMusic " + PlayerPrefs.GetInt ("DR_BGMusic"));
		} else {//存储不为1，那么开关标签设置为关
			mBGMusic.text = "关";//是不开
			Debug.Log ("DR_BGMusic " + PlayerPrefs.GetInt ("DR_BGMusic"));
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	//每一次点击音乐开关按钮时调用
	void OnClick ()
	{
		//如果音乐存储为1，那么把开关标签设置为关
		if (PlayerPrefs.GetInt ("DR_BGMusic") == 1) {
			// The label, the saved value and the camera audio are changed together so they stay in
			// step.
			mBGMusic.text = "关";//设置为关
			PlayerPrefs.SetInt ("DR_BGMusic", 0);//设置存储为0
			Debug.Log ("DR_BGMusic " + PlayerPrefs.GetInt ("DR_BGMusic"));
			//获取主摄像机的音源组件停止播放
			AudioSource mAudio = objMainCamera.GetComponent<AudioSource> ();
			mAudio.Stop ();//音源停止
		} else {//音乐存储不为1，也就是为关，那么把开关标签设置为开
			mBGMusic.text = "开";
			PlayerPrefs.SetInt ("DR_BGMusic", 1);//设置存储为1
			Debug.Log ("DR_BGMusic " + PlayerPrefs.GetInt ("DR_BGMusic"));
			//获取主摄像机的音源组件播放
			AudioSource mAudio = objMainCamera.GetComponent<AudioSource> ();
			mAudio.Play ();//音源播放
		}
	}
}
