//创建不被破坏的对象脚本
using UnityEngine;

/// <summary>
/// Keeps this object across scene loads; each scene that holds it adds another copy.
/// </summary>
public class ObjDontDestroy : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		//加载新场景时被创建此脚本的对象不销毁
		GameObject.DontDestroyOnLoad (this);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
