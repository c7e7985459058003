using UnityEngine;

/// <summary>
/// Restores and saves the player name typed into the NGUI input.
/// </summary>
public class Input_Name : MonoBehaviour
{
	public UILabel mInputName;//玩家用户输入的名称存储在NGUI框

	// Use this for initialization
	void Start ()
	{
		//如果存储中有名字键，那么改变名字标签为存储中获得的字符串
		if (PlayerPrefs.HasKey ("PlayerName")) {
			mInputName.text = PlayerPrefs.GetString ("PlayerName");
			// Drops the last stored character; an empty stored string makes Substring throw
			// because the length would be -1.
			mInputName.text = mInputName.text.Substring (0, mInputName.text.Length - 1);//去掉最后一位字符
		}
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	
	//当用户输入或者回车时
	void OnSubmit ()
	{
		PlayerPrefs.SetString ("PlayerName", mInputName.text);//存储字符串为输入框文本
		Debug.Log ("OnSubmit " + PlayerPrefs.GetString ("PlayerName"));//调试输出
	}
}
