/*
 * Animates the level-complete panel. The slides move in one after another, the stars turn on after
 * a delay, and iTween changes the panel Image's alpha through FadeValue. Callers start the
 * coroutines. Start must run before Fade so the Image is found.
 */
using UnityEngine;
using System.Collections;

public class LevelWinTween : MonoBehaviour
{
	public static LevelWinTween staticscript;

	[Header("Slide UI")]
	public SlideUI[] script_slides;

	[Header("Slide Position")]
	public Vector2[] mv_in;

	[Header("Stars")]
	public GameObject[] mg_stars;

	private UnityEngine.UI.Image mImg_alpha;

	private void OnEnable()
	{
		if (staticscript == null)
		{
			staticscript = this;
		}
	}

	private void OnDisable()
	{
		if (staticscript != null)
		{
			staticscript = null;
		}
	}

	void Start()
	{
		mImg_alpha = gameObject.GetComponent<UnityEngine.UI.Image>();
	}

	// The parts follow each other 0.15 s apart.
	public IEnumerator SlideInPanel(float _delay)
	{
		yield return new WaitForSeconds(_delay);
		for (int i = 0; i < script_slides.Length; i++)
		{
			// Each slide takes 1 s to reach mv_in at its index, so mv_in needs an entry for every
			// slide.
			script_slides[i].SetSlideValue(1.0f, 0.15f * i, mv_in[i]);
		}
	}

	public IEnumerator Badge(int _stars, float _delay)
	{
		yield return new WaitForSeconds(_delay);
		// Stars are only turned on here, the first _stars of the array.
		for (int i = 0; i < _stars; i++)
		{
			mg_stars[i].SetActive(true);
		}
	}

	public void Fade(float _fromvalue, float _toValue)
	{
		// After 0.12 s, iTween calls FadeValue by name with each value over 0.35 s.
		iTween.ValueTo(gameObject, iTween.Hash("from", _fromvalue, "to", _toValue, "time", 0.35f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear));
	}

	private void FadeValue(float _value)
	{
		mImg_alpha.color = new Color(mImg_alpha.color.r, mImg_alpha.color.g, mImg_alpha.color.b, _value);
	}
}
