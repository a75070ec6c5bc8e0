/*
 * A buyable shop tile. Its PlayerPrefs flag decides whether it shows a price or its description.
 * Pressing it either buys it with stored money or opens its science fact.
 */
using UnityEngine;

using UnityEngine.UI;

public class ShopItem : MonoBehaviour 
{
	public bool m_bought;
	public int m_cost;
	public string m_description;
	private string m_prefName;
	
	private Text m_text;
	
	public Sprite m_boughtImage;
	public Sprite m_unboughtImage;
	public ScienceData m_scienceData;

	/// <summary>
	/// The WarningText is found once and shared by every ShopItem.
	/// </summary>
	public static WarningText m_warning;
	
	void Awake ()
	{
		m_text = GetComponentInChildren<Text>();
		
		// The science panel always shows the bought sprite, whatever the tile currently shows.
		m_scienceData.m_image = m_boughtImage;
		
		if(!m_warning)
		{
			m_warning = FindObjectOfType<WarningText>();
		}
	}
	
	public void SetUniqueName(string name_)
	{
		m_prefName = name_;
	}
	
	void OnEnable () 
	{
		CheckBought();
	}

	public void CheckBought()
	{
		// Any nonzero value under the item's key counts as bought.
		if(PlayerPrefs.GetInt(m_prefName) != 0)
		{
			Bought();
		}
		else
		{
			m_text.text = "Cost: " + m_cost;
			m_bought = false;
			GetComponent<Image>().sprite = m_unboughtImage;
		}	
	}
	
	public void Activate () 
	{		
		if(m_bought)
		{
			m_scienceData.Activate();
		}
		else
		{
			Buy();
		}
	}

	public void Buy () 
	{		
		int currency = CurrencyCount.CheckCurrentCount();

		// Equal money is enough: with a cost of 50 and 50 coins, the balance becomes 0.
		if(m_cost <= currency)
		{
			CurrencyCount.SetCurrencyCount(currency - m_cost);
			Bought();
			SoundManager.Instance.PlaySound(SoundManager.Instance.purchase);
			// The purchase is saved under the key given by SetUniqueName, so later CheckBought
			// calls show it as bought.
			PlayerPrefs.SetInt(m_prefName, 1);
			
			CurrencyCount count = FindObjectOfType<CurrencyCount>();
			
			// The shop may have no CurrencyCount label on screen, and then no refresh happens.
			if(count != null)
			{
				count.GetCurrencyCount();
			}
			
			m_scienceData.Activate();
		}
		else
		{
			// Not enough money plays the error sound and shows the warning text.
			SoundManager.Instance.PlaySound(SoundManager.Instance.error);
			m_warning.ShowText();
		}
	}
	
	private void Bought ()
	{
		GetComponent<Image>().sprite = m_boughtImage;
		m_text.text = m_description;
		m_bought = true;
	}
}
