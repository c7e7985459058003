/*
 * Eases this object's x toward the target's x on each physics step, leaving y and z unchanged.
 */
using UnityEngine;

public class PositionFollowX : MonoBehaviour
{
	//跟随对象
	public GameObject objTarget;
	//声明浮动
	private float lerpPosX;
	//浮动因子浮点数
	public float factorOfLerpPosX=0.1f;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// FixedUpdate().
	void FixedUpdate ()
	{
		//如果引用目标不为null
		if (objTarget != null) {
			float posCurrent = transform.position.x;
			float posTarget = objTarget.transform.position.x;
			// Factor 0.1 from 0 toward 10 gives 1, then 1.9, closing a tenth of the gap each step.
			lerpPosX = Mathf.Lerp (posCurrent, posTarget, factorOfLerpPosX);
			transform.position = new Vector3 (lerpPosX, transform.position.y, transform.position.z);
				
		}
	
	}
}
