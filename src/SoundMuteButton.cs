using UnityEngine;

/// <summary>
/// Toggle mute for when the player hits the Mute button</summary>
public class SoundMuteButton : MonoBehaviour 
{
	public ButtonSpriteToggle m_spriteToggle;
	/// <summary>
	/// Instance is never assigned in this class.
	/// </summary>
	public static SoundMuteButton Instance;
	
	/// <summary>
	/// Registering on every enable keeps the sprite right after the panel is re-shown.
	/// </summary>
	void OnEnable ()
	{
		SoundManager.Instance.SetButton(this);
	}

	public void ChangeSprite(bool result_)
	{
		m_spriteToggle.SetSprite(result_);
	}
	
	public void PlayIfOn()
	{
		SoundManager.Instance.PlaySound(SoundManager.Instance.click);
	}
	
	public void ToggleMute()
	{
		SoundManager.Instance.ToggleMute();
	}
}
