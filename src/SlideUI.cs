/*
 * Moves its object linearly to the given x and y through iTween after the delay.
 */
using UnityEngine;

public class SlideUI : MonoBehaviour
{
	public void SetSlideValue(float _time, float _delay, Vector2 _position)
	{
		iTween.MoveTo(gameObject, iTween.Hash("x", _position.x, "y", _position.y, "time", _time, "delay", _delay, "easetype", iTween.EaseType.linear));
	}
}
