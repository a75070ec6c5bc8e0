/*
 * Shows one of two sprites on a UI Image, chosen by a stored on/off flag that can be flipped or
 * set directly.
 */
using UnityEngine;

using UnityEngine.UI;

public class ButtonSpriteToggle : MonoBehaviour 
{
	public Sprite m_onSprite;
	public Sprite m_offSprite;
	public Image m_renderer;
	public bool m_on;
	
	void Awake()
	{
		// This replaces any Image assigned in the inspector with the one on this object.
		m_renderer = GetComponent<Image>();
	}
	
	public void ToggleSprite()
	{
		m_on = !m_on;
		SwitchSprite();
	}

	public void SetSprite(bool on_)
	{
		m_on = on_;
		SwitchSprite();
	}
	
	void SwitchSprite ()
	{
		if(m_on)
		{
			m_renderer.sprite = m_onSprite;
		}
		else
		{
			m_renderer.sprite = m_offSprite;
		}
	}
}
