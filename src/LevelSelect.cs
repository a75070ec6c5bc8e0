/*
 * On enable, numbers every Level by its array position and refreshes its lock state.
 * UnlockAllLevels sets every level's preference.
 */
using UnityEngine;

public class LevelSelect : MonoBehaviour 
{
	public Level[] m_levels;

	void OnEnable () 
	{
		SetLevels();
	}
		
	void SetLevels () 
	{
		for(int i = 0; i < m_levels.Length; i++)
		{
			// A level's index is its array position, so the inspector order sets which level data
			// and preference each button uses.
			m_levels[i].SetIndex(i);
			m_levels[i].Lock();
		}
	}

	public void UnlockAllLevels ()
	{
		for(int i = 0; i < m_levels.Length; i++)
		{
			PlayerPrefs.SetInt(Globals.LevelPref + i, 1);
			m_levels[i].Lock();
		}
	}
}
