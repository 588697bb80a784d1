// Stand-ins for the publisher's ad and cross-promotion SDK: they print what they are asked to show.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public static bool ForMobile = true;
	public static string INGAME_page = "InGame";
	public static string LEVELFAIL_page = "LevelFail";

	void Awake() { mee = this; }
	public void runActions(string page, int count) { Debug.Log("SDK actions: " + page + " " + count); }
	public void jarToast(string text) { Debug.Log("Toast: " + text); }
}

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;

	void Awake() { mee = this; }
	public void HideButtons() { Debug.Log("SDK buttons hidden"); }
}
