using UnityEngine;

public class StopOfRunnerShadow : MonoBehaviour 
{
	public string nameOfEndCube;
	
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Halts this ghost on reaching the named finish trigger.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.name == nameOfEndCube)
		{
			rigidbody.velocity = new Vector3(0f, 0, 0);
		}
	}
}
