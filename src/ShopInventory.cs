/*
 * Sets up the shop's item pages, one per category group, and shows one page at a time. Start gives
 * every item a running number for its purchase key and science fact, and SetGroup lays out the
 * chosen page and updates the title, counter and arrows.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;

/// <summary>
/// ButtonGroup is one category and its items, and it forms one shop page.
/// </summary>
[System.Serializable]
public class ButtonGroup
{
	public string m_category;
	public ShopItem[] m_items;
}

public class ShopInventory : MonoBehaviour 
{	
	public int m_storePage;
	public List<ButtonGroup> m_group;
	public Text m_title;
	public PageCount m_pageCount;
	public GameObject m_previousArrow;
	public GameObject m_nextArrow;
	public float m_startingX;
	public float m_itemSpacingX;
	public float m_itemSpacingY_1;
	public float m_itemSpacingY_2;
	
	void Start () 
	{
		// The running number continues across groups. With groups of 3 and 2 items, the keys are
		// Shop0 to Shop2, then Shop3 and Shop4, and the same numbers select the science facts.
		int i = 0;

		foreach (ButtonGroup grp in m_group)
		{
			for (int j = 0; j < grp.m_items.Length; j++)
			{
				// The name must be set before CheckBought, because CheckBought reads the purchase
				// flag stored under it.
				grp.m_items[j].SetUniqueName("Shop" + i);
				grp.m_items[j].CheckBought();
				grp.m_items[j].m_description = ScienceManager.ReturnScienceData(i).m_title;
				grp.m_items[j].GetComponent<ScienceData>().m_index = i;
				i++;
			}
		}

		m_pageCount.SetMaxPage(m_group.Count);
		SetGroup(m_storePage);
	}
	
	/// <summary>
	/// SetGroup hides every other group's items and places the chosen group's items in a zigzag
	/// row.
	/// </summary>
	void SetGroup (int page_)
	{
		for(int i = 0; i < m_group.Count; i++)
		{
			if(i != page_)
			{
				foreach(ShopItem shopItem in m_group[i].m_items)
				{
					shopItem.gameObject.SetActive(false);
				}
			}
			else
			{
				m_title.text = m_group[i].m_category;

				// Even positions go to m_itemSpacingY_2 and odd ones to m_itemSpacingY_1. x grows
				// by m_itemSpacingX per item, so with a start of 0 and spacing of 100, x is 0, 100
				// and 200.
				bool oddEven = false;

				for (int j = 0; j < m_group[m_storePage].m_items.Length; j++)
				{
					if(oddEven)
					{
						m_group[m_storePage].m_items[j].GetComponent<RectTransform>().localPosition = new Vector3(m_startingX + j * m_itemSpacingX, m_itemSpacingY_1, 0.0f);
					}
					else
					{
						m_group[m_storePage].m_items[j].GetComponent<RectTransform>().localPosition = new Vector3(m_startingX + j * m_itemSpacingX, m_itemSpacingY_2,  0.0f);

					}
					m_group[m_storePage].m_items[j].gameObject.SetActive(true);
					m_group[m_storePage].m_items[j].CheckBought();
					oddEven = !oddEven;
				}
			}	
		}
		
		m_storePage = page_;
		m_pageCount.SetPage(m_storePage + 1);
		
		// No next arrow appears on the last page and no previous arrow on the first, so NewPage is
		// only reachable in directions that stay in range.
		if(m_storePage == m_group.Count - 1)
		{
			m_nextArrow.SetActive(false);
		}
		else
		{
			m_nextArrow.SetActive(true);
		}
		
		if(m_storePage ==0)
		{
			m_previousArrow.SetActive(false);
		}
		else
		{
			m_previousArrow.SetActive(true);
		}
	}
	
	public void NewPage (bool previous_)
	{
		if(previous_)
		{
			m_storePage--;
		}
		else
		{
			m_storePage++;
		}
		SoundManager.Instance.PlaySound(SoundManager.Instance.click);
		SetGroup(m_storePage);
	}
}
