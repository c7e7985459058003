using UnityEngine;
using System.Collections;

public class Video0Dialog : MonoBehaviour 
{
	public GameObject objPanelVideo0;
	// Use this for initialization
	IEnumerator Start()
	{
		// Waits 0.1 s before showing the panel, giving other startup code a frame to run first.
		yield return new WaitForSeconds(0.1f);
		objPanelVideo0.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	/// <summary>
	/// Empty handler.
	/// </summary>
	void OnClick()
	{
	}
}
