/*
 * Each time the object is enabled, reads an integer preference and turns two groups of objects on
 * or off in opposite ways.
 */
using UnityEngine;

public class CheckUnlocked : MonoBehaviour 
{
	public string m_pref;

	public GameObject[] m_turnOnIfFound;
	public GameObject[] m_turnOffIfFound;
	
	void OnEnable () 
	{
		Check();
	}
	
	public void Check ()
	{
		// A missing key reads as 0, so any value other than 1 counts as not found. The second
		// branch then shows the m_turnOffIfFound group.
		if(PlayerPrefs.GetInt(m_pref) == 1)
		{
			foreach( GameObject obj in m_turnOnIfFound)
			{
				obj.SetActive(true);
			}	
			foreach( GameObject obj in m_turnOffIfFound)
			{
				obj.SetActive(false);
			}	
		}
		else
		{
			foreach( GameObject obj in m_turnOnIfFound)
			{
				obj.SetActive(false);
			}	
			foreach( GameObject obj in m_turnOffIfFound)
			{
				obj.SetActive(true);
			}	
		}
	}	
}
