/*
 * Keeps the money total in PlayerPrefs and shows it in a Text on the same object. The static
 * helpers read and write the stored value, and GetCurrencyCount redraws the label.
 */
using UnityEngine;

using UnityEngine.UI;

public class CurrencyCount : MonoBehaviour 
{
	Text m_text;
	void Start () 
	{
		GetCurrencyCount();
	}
	
	void OnEnable()
	{
		GetCurrencyCount();
	}

	public static int CheckCurrentCount () 
	{
		return PlayerPrefs.GetInt(Globals.Money);
	}

	public static void SetCurrencyCount(int amount_ ) 
	{
		PlayerPrefs.SetInt(Globals.Money, amount_);
	}

	public static void AddCurrency(int amount_) 
	{
		PlayerPrefs.SetInt(Globals.Money, PlayerPrefs.GetInt(Globals.Money) + amount_);
	}

	public void GetCurrencyCount()
	{
		m_text = GetComponent<Text>();	
		// Adding string.Empty turns the int into its decimal text.
		m_text.text = PlayerPrefs.GetInt(Globals.Money) + string.Empty;
	}
}
