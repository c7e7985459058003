using UnityEngine;

public class BackGroundSelfAdapt : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		GUITexture backGround = GetComponent<GUITexture> ();
		// Centres the texture on its position and stretches it to the screen resolution, e.g.
		// 1280x720 gives an inset of (-640, -360, 1280, 720).
		backGround.pixelInset = new Rect (-Screen.currentResolution.width / 2, -Screen.currentResolution.height / 2, Screen.currentResolution.width, Screen.currentResolution.height);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
