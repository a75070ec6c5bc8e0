/*
 * Adds amount_ to the stored money and refreshes the first CurrencyCount label it finds.
 */
using UnityEngine;

public class CoinCheat : MonoBehaviour 
{

	public void FreeCoins (int amount_)
	{
		int currency = PlayerPrefs.GetInt(Globals.Money);
		PlayerPrefs.SetInt(Globals.Money, currency + amount_);
		FindObjectOfType<CurrencyCount>().GetCurrencyCount();
	}
}
