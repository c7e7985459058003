using UnityEngine;

public class Runner_Shadow : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
		// 7.69 matches the last-place ghost's speed in GameManager.
		rigidbody.velocity = new Vector3(7.69f, 0, 0);
	}
	
	void FixedUpdate () 
	{
		
	}
	
}
