using UnityEngine;

/// <summary>
/// Lets UI button events play a named sound without a direct reference to SoundManager.
/// </summary>
public class ButtonSFX : MonoBehaviour 
{
    // Update is called once per frame
    void Update () 
	{
     
    }

    public void PlaySound(string sound_)
    {
        SoundManager.Instance.FindSound(sound_);
    }
}
