using UnityEngine;

/// <summary>
/// Attached as a component but has no behaviour; Start and Update are empty.
/// </summary>
public class BaiDuAd : MonoBehaviour
{	

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
