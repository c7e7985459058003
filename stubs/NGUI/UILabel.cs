// Stand-in for NGUI's UILabel: the text a label shows. No drawing here.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}
