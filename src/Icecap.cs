/*
 * Reacts to pieces falling on the icecap. Snowflakes heal it or clear stuck soot, soot sticks and
 * darkens the sprite unless the vacuum is on, and sunlight bounces off a clean cap but damages the
 * health bar otherwise. Stuck pieces sit in m_soot next to the capped counter m_sootCount.
 * Powerups set the m_has flags and fade in the god rays, which CheckFadeOut fades out only when
 * all three flags are false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Icecap : MonoBehaviour {
  public static float m_scientistTime = 15;
  public static float m_solarPanelTime = 15;

  public bool m_hasScientist;
  public bool m_hasPanel;
  public bool m_hasVacuum;

  public int m_sootCount;
  public int m_sootMax;

  public int m_health;
  public int m_maxHealth;

  public int m_healthStep;

  public float m_sootColoration;

  public GameObject m_scientist;
  public GameObject m_solarPanel;
  public Vacuum m_vacuum;

  public List<Particulate> m_soot = new List<Particulate>();

  public HealthBar m_healthbar;

  private SpriteRenderer m_renderer;

  public SpriteRenderer m_godRayRenderer;
  

  private void Awake () {
    m_renderer = GetComponent<SpriteRenderer>();
  }

  void Start() {
    m_sootCount = 0;
    m_health = m_maxHealth;
  }

  public void OnTriggerEnter2D(Collider2D other_) {
    Particulate particle = other_.GetComponent<Particulate>();
    if (particle && !particle.m_dead) {
      switch (particle.m_type) {
        case PieceType.Snowflake:
          // On a clean cap a snowflake heals by m_healthStep through negative damage. Otherwise it
          // clears the oldest stuck soot instead of healing.
          if(m_sootCount == 0)
            m_healthbar.Damage(-m_healthStep);
          else {
            RemoveOldestSoot();
          }
          particle.Delete();
          break;
        case PieceType.Soot:
          if (!m_hasVacuum) {
            // With gravity and velocity zeroed, the soot stops falling and stays where it touched
            // the cap.
            other_.GetComponent<Rigidbody2D>().gravityScale = 0;
            other_.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            AddSoot(particle);
          }
          else
            particle.Delete();
          break;
        case PieceType.Sunlight:
          // Even one stuck soot piece turns sunlight into damage instead of a bounce.
          if (m_sootCount > 0) {
            GameManager.Instance.AddSun(false);
            // Damage scales with soot, step * (1 + sootCount). For example, step 5 with 3 soot
            // gives 20.
            m_healthbar.Damage(m_healthStep + m_healthStep * m_sootCount);
            SoundManager.Instance.PlaySound(SoundManager.Instance.sizzle, true, 1);
            particle.Delete();
          } else {
            GameManager.Instance.AddSun(true);
            other_.GetComponent<Sunlight>().Bounce();
          }
          break;
      }
    }
  }

  public void AddSoot(Particulate piece_) {
    piece_.m_velocity = Vector3.zero;
    piece_.GetComponent<ParticleSystem>().Stop();
    piece_.GetComponent<SpriteRenderer>().enabled = true;
    piece_.GetComponent<Soot>().m_icecap = this;
    m_soot.Add(piece_);
    // The count is capped at m_sootMax but the list keeps every piece, so darkening and sunlight
    // damage stop growing at the cap, and the count drops only once the list is back under it.
    if (m_sootCount < m_sootMax)
      m_sootCount++;
    ChangeColor();
  }

  public void RemoveSoot(Particulate piece_) {
    piece_.GetComponent<Soot>().m_icecap = null;
    if (m_sootCount > 0 && m_soot.Count <= m_sootMax)
      m_sootCount--;
    m_soot.Remove(piece_);
    ChangeColor();
  }

  private void RemoveOldestSoot() {
    // Index 0 is the earliest piece because AddSoot appends. This runs only when m_sootCount is
    // above zero, so the list is not empty.
    Soot soot = m_soot[0].GetComponent<Soot>();
    soot.Delete();
  }

  public void RemoveAllSoot() {
    // Going backward keeps the lower indices valid if each Delete removes its piece from m_soot
    // during the loop.
    for(int i = m_soot.Count - 1;i >= 0; --i) {
      m_soot[i].GetComponent<Soot>().Delete();
    }
  }

  public void SetPowerup(int power_) {
    // Codes 0, 1 and 2 pick the scientist, the vacuum and the solar panel; any other value does
    // nothing.
    switch(power_){
      case 0:
        StartCoroutine(ScientistPower());
        break;
      case 1:
        VacuumPower();
        break;
      case 2:
        StartCoroutine(SolarPanelPower());
        break;
    }
  }

  /// <summary>
  /// After the static m_scientistTime, CheckFadeOut fades the rays only if no other powerup is
  /// still on.
  /// </summary>
  private IEnumerator ScientistPower() {
    m_godRayRenderer.GetComponent<Fade>().FadeIn();
    m_hasScientist = true;
    m_scientist.SetActive(true);
    yield return new WaitForSeconds(m_scientistTime);
    m_scientist.SetActive(false);
    m_hasScientist = false;
    CheckFadeOut();
  }

  private IEnumerator SolarPanelPower() {
    m_godRayRenderer.GetComponent<Fade>().FadeIn();
    m_hasPanel = true;
    m_solarPanel.SetActive(true);
    yield return new WaitForSeconds(m_solarPanelTime);
    m_solarPanel.SetActive(false);
    m_hasPanel = false;
    CheckFadeOut();
  }

  /// <summary>
  /// This has no timer; m_hasVacuum stays true until Vacuum.TurnOff clears it.
  /// </summary>
  private void VacuumPower() {
    m_godRayRenderer.GetComponent<Fade>().FadeIn();
    m_hasVacuum = true;
    m_vacuum.gameObject.SetActive(true);
    m_vacuum.Activate();
    RemoveAllSoot();
  }

  private void ChangeColor() {
    Color endColor = Color.white;
    // Each channel drops by m_sootColoration per soot piece; for example, 0.1 with 3 pieces gives
    // a gray of 0.7.
    endColor.r -= (m_sootColoration * m_sootCount);
    endColor.g -= (m_sootColoration * m_sootCount);
    endColor.b -= (m_sootColoration * m_sootCount);
    m_renderer.color = endColor;
  }

  public void CheckFadeOut() {
    if(!m_hasScientist && !m_hasPanel && !m_hasVacuum) {
      m_godRayRenderer.GetComponent<Fade>().FadeOut();
    }
  }
}
