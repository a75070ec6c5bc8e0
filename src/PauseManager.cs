/*
 * Pauses by setting Time.timeScale to 0 and resumes with 1, which also freezes GameManager's
 * countdown and Invoke timer.
 */
using UnityEngine;

public class PauseManager : MonoBehaviour
{

    bool m_paused;

    public void TogglePause()
    {
        m_paused = !m_paused;
        SetPause(m_paused);
    }

    public void SetPause(bool pause_)
    {
        m_paused = pause_;
        if (m_paused)
        {
            Time.timeScale = 0;
        } else
        {
            Time.timeScale = 1;
        }
    }
}
