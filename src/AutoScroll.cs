/*
 * Scrolls a UI element upward each frame and snaps it back to its starting anchored position once
 * it passes m_maxHeight.
 */
using UnityEngine;

public class AutoScroll : MonoBehaviour 
{
	public float m_scrollSpeed;
	public float m_lowerHeight;
	public float m_maxHeight;
	public Vector2 m_startPosition;
	
	float m_timer;
	
	private RectTransform m_transform;
	
	void OnEnable ()
	{
		m_transform = GetComponent<RectTransform>();
		// The start position is captured on each enable, so any value typed into the inspector is
		// replaced.
		m_startPosition = m_transform.anchoredPosition;
	}
	
	void Update ()
	{
		// The step is per frame, not scaled by Time.deltaTime.
		m_transform.anchoredPosition += Vector2.up * m_scrollSpeed;
		if(m_transform.anchoredPosition.y > m_maxHeight)
		{
			m_transform.anchoredPosition = m_startPosition;
		}
	}
	
	void OnDisable()
	{
		// Restoring here means the next enable starts from the bottom again.
		m_transform.anchoredPosition = m_startPosition;
	}
}
