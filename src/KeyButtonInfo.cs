using UnityEngine;

public class KeyButtonInfo : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Draws fixed credit lines each GUI pass; the blank label adds spacing at the top.
	/// </summary>
	void OnGUI ()
	{
		//隔行效果
		GUILayout.Label (" ");
		GUILayout.Label ("        游戏创意: 示例作者 ");//输出
		GUILayout.Label ("        author@mail.example");
		GUILayout.Label ("        000-0000-0000  欢迎合作");
		GUILayout.Label ("        示例省 示例市");
		GUILayout.Label ("        示例大学");
		GUILayout.Label ("        示例学院");
	}
}
