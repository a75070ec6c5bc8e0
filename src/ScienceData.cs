/*
 * Fetches the science fact for m_index and shows it, with this item's image, on the shared
 * SciencePiece panel.
 */
using UnityEngine;

public class ScienceData : MonoBehaviour 
{
	public int m_index;
	public string m_title;
	public string m_description;
	public string m_license;
	
	/// <summary>
	/// m_image is not set in the inspector; ShopItem.Awake fills it with the item's bought sprite.
	/// </summary>
	[HideInInspector]
	public Sprite m_image;
	public SciencePiece m_display;
	
	public void Activate()
	{
		ScienceFact data = ScienceManager.ReturnScienceData(m_index);

		m_title = data.m_title;
		m_description = data.m_text;

		m_display.SetData(data.m_title, data.m_text, m_image, data.m_license);
		m_display.TurnOn(true);
	}
}
