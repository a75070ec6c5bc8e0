/*
 * Tracks health as a float and shows it as an image fill, starting a blink animation at half
 * health or below. It also copies the icecap's soot count to a label every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour {
  
  public float m_health = 100f;
  public float m_maxHealth = 100f;

  public bool m_flash;
  public float m_flashSpeed;

  public Icecap m_icecap;
  public Image m_healthBar;
  public Text m_sootCountText;

  public Animator m_healthbarBlink;

	void Start () {
    UpdateHealthBar();
	}
	
	void Update () {
    m_sootCountText.text = m_icecap.m_sootCount + string.Empty;
  }

  private void UpdateHealthBar() {
    // The fill is the health fraction; for example, 30 of 100 gives 0.3.
    m_healthBar.fillAmount = m_health / m_maxHealth;
  }

  /// <summary>
  /// Negative damage heals. Health is clamped to 0..m_maxHealth, and reaching 0 ends the game as
  /// a loss.
  /// </summary>
  public void Damage(float damage_) {
    m_health -= damage_;
    if (m_health <= 0) {
      m_health = 0;
      m_flash = false;
      GameManager.Instance.EndGame(false);
    }
    else if (m_health > m_maxHealth) {
      m_health = m_maxHealth;
    }

    // The m_flash flag makes Begin fire only once per drop to half or below. At exactly half the
    // bar blinks. Reaching 0 clears the flag first, so Begin fires again then.
    if(m_health <= m_maxHealth / 2 && !m_flash) {
      m_flash = true;
      m_healthbarBlink.ResetTrigger("Stop");
      m_healthbarBlink.SetTrigger("Begin");
    }
    else if(m_health > m_maxHealth / 2) {
      m_healthbarBlink.ResetTrigger("Begin");
      m_healthbarBlink.SetTrigger("Stop");
      m_flash = false;
    }
    UpdateHealthBar();
  }

}
