using UnityEngine;

/// <summary>
/// Car selection: shows one of the cars at a time.
/// </summary>
public class CameraHandler : MonoBehaviour
{
	public static CameraHandler staticscript;

	public GameObject[] mg_cars;

	private int mi_carShown;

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
		ShowCar();
	}

	public void NextCar()
	{
		mi_carShown = (mi_carShown + 1) % mg_cars.Length;
		ShowCar();
	}

	public void PrevCar()
	{
		mi_carShown = (mi_carShown + mg_cars.Length - 1) % mg_cars.Length;
		ShowCar();
	}

	// The first car is 1.
	public int CarSelected()
	{
		return mi_carShown + 1;
	}

	void ShowCar()
	{
		for (int i = 0; i < mg_cars.Length; i++)
		{
			mg_cars[i].SetActive(i == mi_carShown);
		}
	}
}
