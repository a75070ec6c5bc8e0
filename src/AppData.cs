/*
 * Binds a menu button to one entry of the shared ExternalLinks list. OnValidate copies that
 * entry's title and icon onto the button in the editor, and OpenAppPage opens the entry's page
 * when the button is pressed.
 */
using UnityEngine;

using UnityEngine.UI;

public enum EarthGameTitle { EcoTrivia, ClimateQuest, ErodeRunner, InfraredEscape, ACaribousTale, Natcap, LifeOfPika, SootOut }

public class AppData : MonoBehaviour 
{
    public EarthGameTitle m_game;
	Image m_image;
	Text m_text;
    
    EarthGame m_earthGame;

    /// <summary>
    /// Shared across every AppData; OnValidate fills it in the editor and OpenAppPage in a built game.
    /// </summary>
    public static ExternalLinks m_links;

    /// <summary>
    /// The enum's declaration order is the int passed on, so EcoTrivia sends 0 and SootOut sends 7.
    /// Reordering the enum changes which entry each button opens.
    /// </summary>
    public void OpenAppPage () 
	{
        if (m_links == null)
            m_links = FindObjectOfType<ExternalLinks>();
        m_links.OpenAppPage((int)m_game);
    }
	
	/// <summary>
	/// OnValidate runs in the editor when the component loads or its values change. If no
	/// ExternalLinks is in the scene, the name, icon and label are left as they are.
	/// </summary>
	void OnValidate()
	{
		m_image = GetComponent<Image>();
		m_text = GetComponentInChildren<Text>();
        
        if (m_links == null)
        {
            m_links = FindObjectOfType<ExternalLinks>();
        }

        if (m_links != null)
        {
            m_earthGame = FindObjectOfType<ExternalLinks>().GetAppInfo((int)m_game);

            name = m_earthGame.m_title;
            m_image.sprite = m_earthGame.m_icon;
            m_text.text = m_earthGame.m_title;
        }
	}
}
