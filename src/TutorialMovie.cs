using UnityEngine;
public class TutorialMovie : MonoBehaviour 
{
	public GameObject objPanelRanking;	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// NGUI click handler that reveals the ranking panel.
	/// </summary>
	void OnClick()
	{
		objPanelRanking.SetActive(true);
	}
}
