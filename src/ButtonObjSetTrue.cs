using UnityEngine;

/// <summary>
/// Shows the assigned object on click; clicking again while it is shown does nothing.
/// </summary>
public class ButtonObjSetTrue : MonoBehaviour
{
	//声明一个要设置为真的对象
	public GameObject objSetTrue;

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
		//如果对象假
		if (!objSetTrue.activeSelf) {
			objSetTrue.SetActive (true);//设置为真
		}
	}
}
