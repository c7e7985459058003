using UnityEngine;

public class BaiDuAd2 : MonoBehaviour
{
	AndroidJavaClass ajc;
	AndroidJavaObject ajo;
	// Use this for initialization
	void Start ()
	{
		// Reaches the running Android activity through the Unity player class; this works only on
		// an Android player.
		ajc=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		ajo=ajc.GetStatic<AndroidJavaObject>("currentActivity");
		// Calls a Java method named ShowMe on the activity, passing one string argument.
		ajo.Call("ShowMe","Hello, I'm From unity");	
		Debug.Log("ad");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	//声明一个方法，android会调用这个方法
	public void CallAd ()
	{
	}
}
