using UnityEngine;

public class BtnSingleMode : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	/// <summary>
	/// Sets the static mode read by GameManager and Runner when the next scene starts.
	/// </summary>
	void OnClick()
	{
		GameManager.gameMode = GameManager.GameMode.Single;
	}
}
