using UnityEngine;

/// <summary>
/// On the player's car: knows whether the car stands in the parking spot, checks the parking when
/// the gear goes to P, and holds or releases the car.
/// </summary>
public class PlayerManager : MonoBehaviour
{
	public static PlayerManager staticscript;

	private bool mb_inParking;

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

	void Start()
	{
		// Gear 1 is park: it holds the car, and any other gear releases it.
		GearTogglesUI.Instance.ReferenceToGear(() =>
		{
			if (GearTogglesUI.Instance.Gearval == 1)
			{
				StopCar();
			}
			else
			{
				StartCar();
			}
		});
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Parking")
		{
			mb_inParking = true;
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Parking")
		{
			mb_inParking = false;
		}
	}

	public void ResetParkingFlags()
	{
		mb_inParking = false;
	}

	public void ParkCheck()
	{
		if (StaticVariables.enum_GameState != e_GameState.Gameplay)
		{
			return;
		}
		if (mb_inParking)
		{
			GameManager.staticscript.mi_numberOfParkings--;
			if (GameManager.staticscript.CheckIfParkingComplete())
			{
				GameManager.staticscript.LevelComplete();
			}
		}
		else
		{
			UIHandler.staticscript.ParkBetterMessageIn("Park Better");
		}
	}

	public void StopCar()
	{
		GetComponent<RCC_CarControllerV3>().handbrakeInput = 1;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
	}

	public void StartCar()
	{
		GetComponent<RCC_CarControllerV3>().handbrakeInput = 0;
	}
}
