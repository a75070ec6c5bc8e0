/*
 * Opens store, social and website URLs from UI calls. Awake reads the current game's store links
 * by indexing m_apps with the m_game enum value, so m_apps must be ordered to match that enum.
 */
using UnityEngine;

public class ExternalLinks : MonoBehaviour {

  private string m_appstoreLink;
  private string m_playstoreLink;

  public string m_facebookLink = "https://facebook.com/";
  public string m_twitterLink = "https://twitter.com/";
  public string m_websiteLink = "https://wikipedia.com/";

  public EarthGameTitle m_game;
  public EarthGame[] m_apps;
  
  private void Awake() {
    m_appstoreLink = m_apps[(int)m_game].m_ios;
    m_playstoreLink = m_apps[(int)m_game].m_android;
  }
  
  /// <summary>
  /// Does nothing on platforms other than iPhone and Android, while OpenAppPage falls back to the
  /// Android link there.
  /// </summary>
  public void RateApp() {
    switch (Application.platform) {
      case RuntimePlatform.IPhonePlayer:
        Application.OpenURL(m_appstoreLink);
        break;
      case RuntimePlatform.Android:
        Application.OpenURL(m_playstoreLink);
        break;
    }
  }

  public void OpenFacebook() {
    Application.OpenURL(m_facebookLink);
  }

  public void OpenTwitter() {
    Application.OpenURL(m_twitterLink);
  }

  public void OpenWebsite() {
    Application.OpenURL(m_websiteLink);
  }

  public void OpenAppPage(int game_) {
    // iOS opens the App Store link; every other platform opens the Android link.
    Application.OpenURL(Application.platform == RuntimePlatform.IPhonePlayer ? m_apps[game_].m_ios : m_apps[game_].m_android);
  }

  /// <summary>
  /// Looks the entry up by array position, not by its own m_game field; an index outside m_apps
  /// throws.
  /// </summary>
  public EarthGame GetAppInfo(int index_) {
    return m_apps[index_];
  }
}

[System.Serializable]
public class EarthGame {
  public EarthGameTitle m_game;
  public string m_title;
  public string m_ios;
  public string m_android;
  public Sprite m_icon;
}
