using UnityEngine;

/// <summary>
/// Holds a label reference only; no behaviour.
/// </summary>
public class TimeAbout : MonoBehaviour 
{
	public UILabel mLabelEndTime;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

}
