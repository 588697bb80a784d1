// Stand-ins for the car physics and camera assets: the fields the scripts set, and the car the camera follows.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool repairNow;
	public float handbrakeInput;
}

public class RCC_Camera : MonoBehaviour
{
	public GameObject playerCar;
	public void SetPlayerCar(GameObject player) { playerCar = player; }
}

public class AutoCam : MonoBehaviour { }
