// Stand-in for NGUI's UISlider: the value it shows, held in 0..1 as NGUI does.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float mValue;

	public float sliderValue
	{
		get { return mValue; }
		set { mValue = value < 0f ? 0f : value > 1f ? 1f : value; }
	}
}
