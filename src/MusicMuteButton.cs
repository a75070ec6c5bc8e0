using UnityEngine;

/// <summary>
/// Toggle mute for when the player hits the Mute button</summary>
public class MusicMuteButton : MonoBehaviour 
{
	/// <summary>
	/// MusicManager drives this toggle's sprite through ChangeSprite.
	/// </summary>
	public ButtonSpriteToggle m_spriteToggle;
	
	void Start ()
	{
		MusicManager.Instance.SetButton(this);
	}
	
	public void ChangeSprite(bool result_)
	{
		m_spriteToggle.SetSprite(result_);
	}
	
	public void ToggleMute()
	{
		MusicManager.Instance.ToggleMusic();
	}
}
