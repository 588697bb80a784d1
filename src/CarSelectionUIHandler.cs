/*
 * Sells cars on the car selection screen. Ownership is a pref string with one '0' or '1' per car,
 * and money is an int pref. A purchase the money can't cover opens the store panel instead. Awake
 * creates the string on first run and shows the cash.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelectionUIHandler : MonoBehaviour
{
	public static CarSelectionUIHandler staticscript;

	public int[] mi_carPrices;
	public GameObject mg_storePanel;
	public Text mtext_cash;
	// One character of the bought-vehicles pref per slot; GSConfig reads up to index 22.
	public int mi_vehicleSlots = 23;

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

	void Awake()
	{
		// "1" is bought: the first car is free.
		if (!PlayerPrefs.HasKey(StaticVariables.sv_prefVehiclesBought))
		{
			// A fresh pref is "1" followed by 22 zeros.
			PlayerPrefs.SetString(StaticVariables.sv_prefVehiclesBought, "1".PadRight(mi_vehicleSlots, '0'));
		}
		mtext_cash.text = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned).ToString();
	}

	public void BuyVehicle(int _index)
	{
		string _bought = PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought);
		// An owned car is never charged again.
		if (_bought[_index] == '1')
		{
			return;
		}
		int _cash = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned);
		// Prices use the same index as the string: with 3000 cash, index 1 (5000) opens the store.
		if (_cash >= mi_carPrices[_index])
		{
			_cash -= mi_carPrices[_index];
			PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned, _cash);
			// Only the character at _index changes; for index 2, "100…" becomes "101…".
			PlayerPrefs.SetString(StaticVariables.sv_prefVehiclesBought, _bought.Substring(0, _index) + "1" + _bought.Substring(_index + 1));
			mtext_cash.text = _cash.ToString();
		}
		else
		{
			mg_storePanel.SetActive(true);
		}
	}

	public void StoreOut()
	{
		mg_storePanel.SetActive(false);
	}
}
