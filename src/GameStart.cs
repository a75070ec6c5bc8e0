/*
 * Opens a level with its story or prologue screen, then runs a three-second countdown that starts
 * the game. The countdown turns on the player's net collider and hides this object's child UI.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class GameStart : MonoBehaviour 
{
	public Text m_timer;

	public BoxCollider2D m_playerNet;
	public GameObject m_story;
	public GameObject m_prologue;
	public TypingSimulator m_storyText;
	private GameManager m_manager;

	private StoryManager m_storyManager;
	
	void Start ()
	{
		m_manager = FindObjectOfType<GameManager>();
		m_storyManager = FindObjectOfType<StoryManager>();
		// The current level's story text goes into the first slot of the typing simulator before
		// either screen is shown.
		m_storyText.m_text[0] = m_storyManager.GetLevelText(Globals.CurrentLevel);


		// The prologue appears only on level 0 while Globals.FirstTime is set. Clearing the flag
		// makes later visits show the normal story.
		if(Globals.CurrentLevel == 0 && Globals.FirstTime)
		{
			m_prologue.SetActive(true);
			Globals.FirstTime = false;
		}
		else
		{
			m_story.SetActive(true);
		}
	}

	public void Begin ()
	{
		// The countdown starts here only when CheckHowToPlay returns false; otherwise it waits for
		// a separate BeginCountdown call.
		if(!m_manager.CheckHowToPlay())
		{
			BeginCountdown();
		}
	}

	public void BeginCountdown ()
	{
		if (GameManager.Instance.m_state == GameState.NOTSTARTED)
		{
			StartCoroutine(Countdown());
		}
	}

	/// <summary>
	/// Shows 3, 2 and 1 for one second each with a click, then plays a fourth click as the game
	/// begins.
	/// </summary>
	IEnumerator Countdown ()
	{

		for (int i = 3; i > 0; i--)
		{
			m_timer.text = string.Empty + i;
			SoundManager.Instance.PlaySound(SoundManager.Instance.click);
			yield return new WaitForSeconds(1.0f);   
		}



		SoundManager.Instance.PlaySound(SoundManager.Instance.click);

		m_manager.BeginGame();
		
		m_playerNet.enabled = true;
		
		// Iterating the Transform that GetComponentInChildren returns visits this object's direct
		// children.
		foreach(Transform child in GetComponentInChildren<Transform>())
		{
			child.gameObject.SetActive(false);
		}
	}
}
