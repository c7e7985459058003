using UnityEngine;

/// <summary>
/// Copies the target position every physics step, matching it exactly.
/// </summary>
public class PositionFollow : MonoBehaviour
{
	//obj目标
	public GameObject objTarget;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	//根据物理引擎刷新
	void FixedUpdate ()
	{
		
		
		//如果目标不为null
		if (objTarget != null) {
			//位置跟随目标
			transform.position = objTarget.transform.position;
		}
		
	}
}
