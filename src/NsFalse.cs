//让自己设置假脚本
using UnityEngine;
using System.Collections;

public class NsFalse : MonoBehaviour
{

	// Use this for initialization
	IEnumerator Start ()
	{
		// Hides this object twenty seconds after it first starts.
		yield return new WaitForSeconds(20);//20秒钟
		gameObject.SetActive(false);//自己设置假
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
