/*
 * Steps through the how-to-play pages. Each page is unlocked by its own preference key, and a
 * PageCount shows the position within the unlocked range.
 */
using UnityEngine;

using UnityEngine.UI;

public class HowToPlay : MonoBehaviour 
{
	[System.Serializable]
	public class HowToPlayScreen
	{
		public GameObject m_image;
		public string m_howToPlayPref;
	}

	/// <summary>
	/// m_lastPage holds the highest index whose preference is 1, and Tap wraps back to 0 after it.
	/// </summary>
	public int m_lastPage;
	public int m_page;
	public HowToPlayScreen[] m_images;
	public Text m_tapToContinue;
	public PageCount m_count;

	public GameObject m_endButton;

	public void OnEnable () 
	{
		Reset();
	}


	public void Tap ()
	{
		m_page++;
		if(m_page > m_lastPage)
		{
			m_page = 0;
		}
		SetPage(m_page);
	}

	public void Reset()
	{
		for(int i = 0; i < m_images.Length; i ++)
		{
			// Keys are numbered from 1, so page 0 uses HowToPlayPref plus "1".
			m_images[i].m_howToPlayPref = Globals.HowToPlayPref + (i + 1);

			// The first Globals.HowToPlayCount pages are always unlocked.
			if(i < Globals.HowToPlayCount)
			{
				PlayerPrefs.SetInt(m_images[i].m_howToPlayPref, 1);
			}
			m_images[i].m_image.SetActive(false);
			// Locked pages before the last unlocked one are still inside the range. On such a
			// page, SetPage shows no image.
			if(PlayerPrefs.GetInt(m_images[i].m_howToPlayPref) == 1)
			{
				m_lastPage = i;
			}
		}

		// With three pages and HowToPlayCount 2 and the third locked, m_lastPage is 1 and the
		// counter reads "1 of 2".
		m_count.SetMaxPage(m_lastPage + 1);

		m_endButton.SetActive(false);
		m_tapToContinue.enabled = true;
		SetPage(0);
		m_count.SetPage(1);
	}

	public void SetPage(int page_)
	{
		foreach(HowToPlayScreen howToPlay in m_images)
		{
			howToPlay.m_image.SetActive(false);
		}

		m_page = page_;

		// The end button and hidden tap prompt stay that way after wrapping to page 0, until Reset
		// runs.
		if(m_page == m_lastPage)
		{
			m_endButton.SetActive(true);
			m_tapToContinue.enabled = false;
			m_count.SetPage(m_page + 1);
		}

		if(PlayerPrefs.GetInt(m_images[m_page].m_howToPlayPref) == 1)
		{
			m_images[m_page].m_image.SetActive(false);
			m_images[m_page].m_image.SetActive(true);
			m_count.SetPage(m_page + 1);
		}
	}
}
