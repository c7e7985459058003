using UnityEngine;

public class ButtonVideo : MonoBehaviour
{
	//声明视频名称
	public string nameOfVideo;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	
	//只支持点击事件
	void OnClick ()
	{
		//有效名字
		if (nameOfVideo != string.Empty) {
			Debug.Log ("PlayVideo:" + nameOfVideo);
			// The name is opened as a URL; a null name passes the empty check and is still opened.
			Application.OpenURL (nameOfVideo);//打开统一资源定位符
		}
	}
}
