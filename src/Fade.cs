/*
 * Drives the FadeIn and FadeOut animator triggers and tracks whether the object is currently faded
 * in.
 */
using UnityEngine;

[RequireComponent (typeof (Animator))]
public class Fade : MonoBehaviour 
{
	
	private Animator m_anim;
	private bool m_faded;
	
	void Awake () 
	{
		m_anim = GetComponent<Animator>();
	}
	
	public void FadeIn ()
	{
		// A second FadeIn before any FadeOut is ignored, while FadeOut fires its trigger every
		// time.
		if(!m_faded)
		{
			m_anim.SetTrigger("FadeIn");
			m_faded = true;
		}
	}

	public void FadeOut ()
	{
		m_anim.SetTrigger("FadeOut");
		m_faded = false;
	}
}
