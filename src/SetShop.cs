/*
 * Switches from the menu to the shop. The static Globals.StartShop flag lets a scene open straight
 * into the shop once.
 */
using UnityEngine;

public class SetShop : MonoBehaviour 
{
	public GameObject m_menu;
	public GameObject m_shop;
	public bool m_attemptOpen;

	void Start () 
	{
		if(m_attemptOpen)
		{
			// The flag is cleared after use, so only the first Start with m_attemptOpen set after
			// SetShopOpen(true) opens the shop.
			if (Globals.StartShop == 1)
			{
				OpenShop();
				Globals.StartShop = 0;
			}	
		}
	}

	public void OpenShop ()
	{
		m_menu.SetActive(false);
		m_shop.SetActive(true);
	}

	public void SetShopOpen (bool result_)
	{
		if(result_)
		{
			Globals.StartShop = 1;
		}
		else
		{
			Globals.StartShop = 0;
		}
	}

}
