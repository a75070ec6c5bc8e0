/*
 * Disables a button for m_coolDownTime seconds and shows the remaining seconds in a label until it
 * becomes usable again.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

[RequireComponent (typeof (Button))]
public class CoolDown : MonoBehaviour 
{
	public float m_coolDownTime;
	float m_timer;
	Button m_button;
	
	public Text m_countdownText;
	
	void Awake ()
	{
		m_button = GetComponent<Button>();
	}
	
	public void BeginCooldown ()
	{
		m_button.interactable = false;
		StartCoroutine(CooldownTimer());
	}
	
	/// <summary>
	/// The timer counts down in whole-second steps. With 3 the label reads 3, 2, 1 and then clears
	/// after three seconds, because the 0 written on the last pass is replaced at once.
	/// </summary>
	IEnumerator CooldownTimer ()
	{
		m_timer = m_coolDownTime;
		m_countdownText.text = m_coolDownTime.ToString();
		
		while(m_timer > 0)
		{
			yield return new WaitForSeconds(1.0f);
			m_timer -= 1.0f;

			m_countdownText.text = m_timer.ToString();
		}
		m_countdownText.text = string.Empty;
		m_button.interactable = true;
	}
}
