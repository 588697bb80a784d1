/*
 * On a Player-tagged trigger entry, plays a fail sound, then triggers pre-level failure one second
 * later.
 */
using UnityEngine;

public class AiDestroyer : MonoBehaviour {

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="Player")
		{
			SoundManager.staticscript.PreGameFailSound();
			Invoke("CallPreGameFailPopUp",1);
		}
	}

	void CallPreGameFailPopUp()
	{
		GameManager.staticscript.PreLevelFail();
	}
}
