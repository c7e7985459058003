using UnityEngine;

/// <summary>
/// Music plays only when the key exists and equals 1; otherwise it is stopped.
/// </summary>
public class GameSetup_BGMusic : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		AudioSource AS_BGMusic = GetComponent < AudioSource > ();
		//如果存储中有bgmusic键并且音乐存储为1，那么播放
		if (PlayerPrefs.HasKey ("DR_BGMusic") && PlayerPrefs.GetInt ("DR_BGMusic") == 1) {
			AS_BGMusic.Play ();//音源播放
		} else {
			AS_BGMusic.Stop ();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
