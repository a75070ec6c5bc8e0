/*
 * Holds each level's story text, indexed by level number, for the start screen.
 */
using UnityEngine;

public class StoryManager : MonoBehaviour 
{
	public LevelStory[] m_levels;
	
	public string GetLevelText(int index_)
	{
		// The level number indexes the array directly, so there must be one entry per level.
		return m_levels[index_].m_infoText;
	}
}


[System.Serializable]
public class LevelStory
{
	[TextArea(3,10)]
	public string m_infoText;
}
