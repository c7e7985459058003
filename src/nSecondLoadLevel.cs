using UnityEngine;
using System.Collections;

public class nSecondLoadLevel : MonoBehaviour 
{
	public string nameOfLevel = "Scene01";
	// Use this for initialization
	IEnumerator Start () 
	{
		// Loads nameOfLevel two seconds after this object starts.
		yield return new WaitForSeconds(2f);
		mLoadLevel();
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
	void mLoadLevel()
	{
		Application.LoadLevel(nameOfLevel);
	}
}
