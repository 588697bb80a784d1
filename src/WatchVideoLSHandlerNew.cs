/*
 * Shows the unlocked level, e.g. 5 gives "Level 5 Unlocked".
 */
using UnityEngine;
using UnityEngine.UI;

public class WatchVideoLSHandlerNew : MonoBehaviour
{
	public static WatchVideoLSHandlerNew _instance;

	public Text mtext_unlockStatus;

	void Awake()
	{
		_instance = this;
	}

	public void UpdateStatusOfUnlock(int _level)
	{
		mtext_unlockStatus.text = "Level " + _level + " Unlocked";
	}
}
