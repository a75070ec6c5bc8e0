/*
 * Shows "page of max" in a Text. The maximum must be set before SetPage, because SetMaxPage does
 * not redraw the label.
 */
using UnityEngine;

using UnityEngine.UI;

public class PageCount : MonoBehaviour 
{
    private int m_page = 1;
		
	public Text m_text;
	private int m_pageMax;
	
	void Awake ()
	{
		m_text = GetComponent<Text>();
	}
	
	public void SetPage (int page_)
	{
		// Only the upper end is clamped, so with a maximum of 4, a call with 6 shows "4 of 4".
		if(page_ > m_pageMax)
		{
			page_ = m_pageMax;
		}
		
		m_page = page_;
		m_text.text = m_page + " of " + m_pageMax;
	}
	
	public void SetMaxPage (int max_)
	{
		m_pageMax = max_;
	}
}
