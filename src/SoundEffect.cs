/*
 * Shows and toggles the sound-effect setting stored under DR_SoundEffect, which Runner checks
 * before playing each clip. A value of 1 means on; any other value, including a missing key read
 * as 0, means off.
 */
using UnityEngine;

public class SoundEffect : MonoBehaviour 
{
	public UILabel mSoundEffect;
	// Use this for initialization
	void Start () 
	{
		Debug.Log ("DR_SoundEffect " + PlayerPrefs.GetInt("DR_SoundEffect"));
		if (PlayerPrefs.GetInt("DR_SoundEffect") == 1)
		{
			mSoundEffect.text = "开";
			Debug.Log ("DR_SoundEffect " + PlayerPrefs.GetInt("DR_SoundEffect"));
		}
		else
		{
			mSoundEffect.text = "关";
			Debug.Log ("DR_SoundEffect " + PlayerPrefs.GetInt("DR_SoundEffect"));
		}
	}
	 
	// Update is called once per frame
	void Update () 
	{
	
	}
	#region ObjectWithUIButton
	void OnClick()
	{
		// Flips the stored value between 1 and 0 and sets the label to match.
		if (PlayerPrefs.GetInt("DR_SoundEffect") == 1)
		{
			mSoundEffect.text = "关";
			PlayerPrefs.SetInt("DR_SoundEffect", 0); 
			Debug.Log ("DR_SoundEffect " + PlayerPrefs.GetInt("DR_SoundEffect"));
		}
		else
		{
			mSoundEffect.text = "开";
			PlayerPrefs.SetInt("DR_SoundEffect", 1); 
			Debug.Log ("DR_SoundEffect " + PlayerPrefs.GetInt("DR_SoundEffect"));
		}
	}
	#endregion ObjectWithUIButton
	

}
