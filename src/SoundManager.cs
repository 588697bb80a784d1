/*
 * Plays and stops five game sounds, each on its own assigned AudioSource, so stopping one leaves
 * the others playing. staticscript is the first enabled instance and becomes null when any
 * instance is disabled.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager staticscript;

	public AudioSource mAudio_inGameMusic;
	public AudioSource mAudio_crash;
	public AudioSource mAudio_levelFail;
	public AudioSource mAudio_levelWin;
	public AudioSource mAudio_carClick;

	void OnEnable()
	{
		if (staticscript == null)
		{
			staticscript = this;
		}
	}

	void OnDisable()
	{
		if (staticscript != null)
		{
			staticscript = null;
		}
	}

	public void InGameMusic()
	{
		mAudio_inGameMusic.Play();
	}

	public void StopIngameSound()
	{
		mAudio_inGameMusic.Stop();
	}

	public void PreGameFailSound()
	{
		mAudio_crash.Play();
	}

	public void LevelFail()
	{
		mAudio_levelFail.Play();
	}

	public void StopLevelFailSound()
	{
		mAudio_levelFail.Stop();
	}

	public void LevelWin()
	{
		mAudio_levelWin.Play();
	}

	public void NextCarClick()
	{
		mAudio_carClick.Play();
	}
}
