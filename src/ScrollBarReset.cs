/*
 * Moves the Scrollbar on this object to value 1, the end of its range.
 */
using UnityEngine;

public class ScrollBarReset : MonoBehaviour 
{
	public void Reset()
	{
		gameObject.GetComponent<UnityEngine.UI.Scrollbar>().value = 1.0f;
	}
}
