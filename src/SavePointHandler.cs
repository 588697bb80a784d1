using UnityEngine;

/// <summary>
/// On the player's car: remembers the last save point passed, where a continued game resumes.
/// </summary>
public class SavePointHandler : MonoBehaviour
{
	public static SavePointHandler _instance;

	public Transform LastSavePointTransform;
	public Transform LastSavePointTransformTrailer;

	void Awake()
	{
		_instance = this;
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "SavePoint")
		{
			LastSavePointTransform = col.transform;
		}
	}
}
