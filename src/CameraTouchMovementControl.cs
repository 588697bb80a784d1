using UnityEngine;

/// <summary>
/// On the game camera: a drag across the screen turns it about the car; at the end of a level it
/// turns by itself.
/// </summary>
public class CameraTouchMovementControl : MonoBehaviour
{
	public static CameraTouchMovementControl Instance;

	public bool LevelFailRoateCam;
	// Degrees per pixel dragged, and degrees a second once the level has ended.
	public float mf_dragSpeed = 0.2f;
	public float mf_autoSpeed = 20f;

	private float mf_lastX;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		if (LevelFailRoateCam)
		{
			transform.Rotate(Vector3.up * mf_autoSpeed * Time.deltaTime);
		}
		else if (Input.GetMouseButtonDown(0))
		{
			mf_lastX = Input.mousePosition.x;
		}
		else if (Input.GetMouseButton(0))
		{
			transform.Rotate(Vector3.up * (Input.mousePosition.x - mf_lastX) * mf_dragSpeed);
			mf_lastX = Input.mousePosition.x;
		}
	}
}
