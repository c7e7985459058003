using UnityEngine;

public class LabelPhonePC : MonoBehaviour
{
	public UILabel mLabel; 
	public string mLabelString;

	// Use this for initialization
	void Start ()
	{
		// The replacement label text is used only on Android, iPhone and WP8 players; other
		// platforms keep the text from the scene.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player) {
			mLabel.text = mLabelString;
		} else {
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
