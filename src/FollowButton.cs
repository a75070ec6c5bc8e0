using UnityEngine;

/// <summary>
/// Follow our facebook, twitter, and website</summary>
public class FollowButton : MonoBehaviour 
{
	public enum Website {Facebook, Twitter, Website};
	public Website m_webpage;
	public static ExternalLinks m_links;

	/// <summary>
	/// Opens the webpage according to which website this button should open up</summary>
	public void OpenPage ()
	{
        // The links object is looked up once, then shared by all follow buttons.
        if (m_links == null)
        {
            m_links = FindObjectOfType<ExternalLinks>();
        }

        if (m_links != null)
        {
            switch(m_webpage)
            {
                case Website.Facebook:
                    m_links.OpenFacebook();
                    break;
                case Website.Twitter:
                    m_links.OpenTwitter();
                    break;
                case Website.Website:
                    m_links.OpenWebsite();
                    break;
            }
        }
	}
}
