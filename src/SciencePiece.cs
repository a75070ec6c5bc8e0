/*
 * The science fact panel. It starts hidden with its scrollbar reset, receives text, image and
 * license through SetData, and is shown or hidden by toggling its Canvas.
 */
using UnityEngine;

using UnityEngine.UI;

public class SciencePiece : MonoBehaviour 
{
	public Text m_title;
	public Image m_image;
	public Text m_description;
	
	private Canvas m_canvas;
	
	void Start () 
	{
		m_canvas = GetComponent<Canvas>();
		GetComponentInChildren<ScrollBarReset>().Reset();
		
		// Hiding the Canvas keeps the object active, so SetData and TurnOn still work later.
		TurnOn(false);
	}
	
	public void SetData(string title_, string description_, Sprite image_, string license_)
	{
		
		m_title.text = title_;
		// The license follows a blank line in grey, using rich-text color tags.
		m_description.text = description_ + "\n\n<color=#999999ff>" + license_ + "</color>";
		m_image.sprite = image_;
	}
	
	public void TurnOn (bool result_)
	{
		m_canvas.enabled = result_;
	}
}
