using UnityEngine;

public class type2script : MonoBehaviour {
	private float flipSpeed;

	// Use this for initialization
	void Start () {
		flipSpeed=0.6f;
		// scaleIn and scaleOut schedule each other every 0.6 seconds, flipping y scale between 0
		// and 1. Each 0.5 second tween ends before the next flip starts.
		scaleOut();

	}
	// Update is called once per frame
	void Update () {
	}

	public void scaleIn()
	{
		Invoke("scaleOut",flipSpeed);
		iTween.ScaleTo(gameObject,iTween.Hash("y",1,"time",0.5f,"easetype",iTween.EaseType.linear));
	}

	public void scaleOut()
	{
		Invoke("scaleIn",flipSpeed);
		iTween.ScaleTo(gameObject,iTween.Hash("y",0.0f,"time",0.5f,"easetype",iTween.EaseType.linear));
	}
}
