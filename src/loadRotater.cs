/*
 * Spins its object 3 degrees per frame, cycles dots on the loading text every half second and
 * fades the background in after one second.
 */
using UnityEngine;

public class loadRotater : MonoBehaviour {
	
	public GameObject bg;
	public TextMesh loadingTxt;

	// Use this for initialization
	void Awake()
	{
		if(loadingTxt)
		{
			loadingTxt.text="Loading.";
			InvokeRepeating("loadingprogress",1,0.5f);
		}
		if(bg)
		{
			iTween.FadeFrom(bg,iTween.Hash("a",0,"time",2,"delay",1));
		}
	}
	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.back*3);
	}

	void loadingprogress()
	{
		loadingTxt.text=loadingTxt.text+".";
		// "Loading." has 8 characters, so the text shows up to "Loading..". The third added dot
		// makes 11 characters and resets it.
		if(loadingTxt.text.Length>10)
		{
			loadingTxt.text="Loading.";
		}
	}

}
