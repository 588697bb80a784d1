using UnityEngine;

using UnityEngine.UI;
/// <summary>
/// Calls to showInterstitial have no effect, because its body is empty.
/// </summary>
public class CBMessages : MonoBehaviour {

	
	public CBMessages ()
	{

	}
	// Use this for initialization
	void Start () 
	{
	}

	public void showInterstitial()
	{
	}


}
