using UnityEngine;

/// <summary>
/// No behaviour; the component only marks objects.
/// </summary>
public class StopX : MonoBehaviour 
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
