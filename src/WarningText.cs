/*
 * Shows the warning through an Animator. The first call only sets Faded; later calls fire the Show
 * trigger.
 */
using UnityEngine;

public class WarningText : MonoBehaviour 
{
	private Animator m_animator;
	
	void Start ()
	{
		m_animator = GetComponent<Animator>();
	}

	public void ShowText() 
	{
		if(m_animator.GetBool("Faded"))
		{
			m_animator.SetTrigger("Show");
		}
		else
		{
			m_animator.SetBool("Faded", true);
		}
	}
	
	public void DisableAnimation()
	{
		// Clearing Faded means the next ShowText again only sets the flag.
		m_animator.SetBool("Faded", false);
	}
}
