/*
 * Loops an arrow tween and swaps the sprite through type1SpirteList every 1.2 s, rescheduling
 * itself with Invoke each time.
 */
using UnityEngine;
using UnityEngine.UI;

public class type1Script : MonoBehaviour {
	public GameObject arrowImg;
	// Use this for initialization
	void Start () {
		arrowMoveMent();
		textureCount=1;
		Invoke("changeTexture",1.2f);
	}

	public Sprite[] type1SpirteList;
	private int textureCount;


	// Update is called once per frame
	void Update () {
	}


	/// <summary>
	/// Shows the current index, then advances through 1, 2, 3 and back to 0. Start sets it to 1, so
	/// the first swap shows element 1, and the list needs at least 4 sprites.
	/// </summary>
	public void changeTexture()
	{
		GetComponent<SpriteRenderer>().sprite=type1SpirteList[textureCount];
		if(textureCount<3)
		{
			textureCount++;
		}
		else
		{
			textureCount=0;
		}
		Invoke("changeTexture",1.2f);
	}

	public void arrowMoveMent()
	{
		iTween.MoveTo(arrowImg,iTween.Hash("x",0.9f,"time",0.6f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
	}

	public void arrowInitialPos()
	{
		// Puts the arrow back at x 1.08 and restarts the looping move toward x 0.9.
		arrowImg.transform.position=new Vector3(1.08f,arrowImg.transform.position.y,arrowImg.transform.position.z);
		arrowMoveMent();

	}
}
