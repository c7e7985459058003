using UnityEngine;

public class WhenCellPhoneTrue : MonoBehaviour 
{
	public GameObject[] objWhenCellPhoneTrue;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		#if UNITY_ANDROID || UNITY_IPHONE
		if (Application.internetReachability != NetworkReachability.NotReachable)
    	{
			foreach (GameObject obj in objWhenCellPhoneTrue)
			{
				obj.SetActive(true);
			}
		}
		#endif
	}
}
