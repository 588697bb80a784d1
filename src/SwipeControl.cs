using UnityEngine;

/// <summary>
/// Level selection: a horizontal drag longer than mf_swipeDistance shows the next level (to the
/// left) or the previous one (to the right).
/// </summary>
public class SwipeControl : MonoBehaviour
{
	public static SwipeControl mee;

	// Zero-based: 0 shows level 1.
	public int currentValue;
	public int mi_levelCount = 24;
	public float mf_swipeDistance = 100f;

	private float mf_startX;

	void Awake()
	{
		mee = this;
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			mf_startX = Input.mousePosition.x;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			float _drag = Input.mousePosition.x - mf_startX;
			if (_drag < -mf_swipeDistance && currentValue < mi_levelCount - 1)
			{
				currentValue++;
			}
			else if (_drag > mf_swipeDistance && currentValue > 0)
			{
				currentValue--;
			}
		}
	}
}
