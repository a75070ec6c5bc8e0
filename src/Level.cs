/*
 * One level button. It stores its index and preference key, shows the level title, and on Lock
 * greys itself out behind a lock icon unless the level is unlocked.
 */
using UnityEngine;

public class Level : MonoBehaviour 
{
	public bool m_alwaysUnlocked;
	public string m_levelPref;
	public int m_index;
	public UnityEngine.UI.Text m_title;
	public UnityEngine.UI.Image m_lock;
	
	public void SetIndex(int index_)
	{
		m_levelPref = Globals.LevelPref + index_;
		m_index = index_;
		m_title.text = LevelData.ReturnLevelData(index_).m_title;
	}
	
	public void SetLevel ()
	{
		Globals.CurrentLevel = m_index;
	}
	
	public void Lock()
	{
		bool locked = false;
		// A missing preference reads as 0, so a level stays locked until its key is set to 1 or
		// m_alwaysUnlocked is true.
		if(PlayerPrefs.GetInt(m_levelPref) == 0 && !m_alwaysUnlocked)
		{
			locked = true;
		}
		
		// A locked level hides its title, blocks clicks and shows the lock image instead.
		m_title.enabled = !locked;
		GetComponent<UnityEngine.UI.Button>().interactable = !locked;
		m_lock.enabled = locked;
	}
}
