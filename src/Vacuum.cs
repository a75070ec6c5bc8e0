/*
 * Clears the icecap's soot and plays the vacuum animation. TurnOff ends the powerup by clearing
 * the flag, checking the ray fade and hiding this object.
 */
using UnityEngine;

public class Vacuum : MonoBehaviour {

  public Icecap m_iceberg;

  private Animator m_anim;

	// Use this for initialization
	void Awake () {
    m_anim = GetComponent<Animator>();
	}

  public void Activate() {
    m_iceberg.RemoveAllSoot();
    m_anim.SetTrigger("Vacuum");
  }

  public void TurnOff() {
    m_anim.ResetTrigger("Vacuum");
    m_iceberg.m_hasVacuum = false;
    m_iceberg.CheckFadeOut();
    this.gameObject.SetActive(false);
  }
}
