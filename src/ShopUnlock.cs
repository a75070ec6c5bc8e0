/*
 * Sets a preference to 1 when its linked shop item has been bought, so other unlock checks can see
 * it.
 */
using UnityEngine;

public class ShopUnlock : MonoBehaviour 
{
	public ShopItem m_shopItem;
	public string m_pref;

	public void Unlock ()
	{
		if(m_shopItem.m_bought)
		{
			PlayerPrefs.SetInt(m_pref, 1);
		}
	}
}
