/*
 * Types one entry of m_text at a time into a UI Text, character by character with jittered delays.
 * Skip types the next entry, or invokes m_endEvent once the last entry has been shown. Text inside
 * square brackets appears all at once, followed by the line delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;

public class TypingSimulator : MonoBehaviour {

  private string m_incomingText;

  public bool m_finished;
  public bool m_skipLine;
  public bool m_skip;

  public Text m_uiText;

  public int m_index;

  public float m_delayTime;
  public float m_newLineDelay;
  public float m_delayRandomizer;
  public float m_startDelay;

  public string m_currentLine;

  [TextArea(2, 5)]
  public string[] m_text;

  public GameObject m_skipButton;

  public UnityEvent m_endEvent;

	// Use this for initialization
	void Start () {
    m_incomingText = m_uiText.text;
    BeginTyping();
	}
	
  public void BeginTyping() {
    StartCoroutine(Type());
  }

  private IEnumerator Type() {

    m_skipButton.SetActive(false);
    yield return new WaitForSeconds(m_startDelay);

    m_uiText.text = string.Empty;
    m_currentLine = string.Empty;
    m_incomingText = m_text[m_index];

    for(int i = 0;i < m_incomingText.Length;i++) {

      if(m_skipLine) {
        m_skipLine = false;
        // EndLine sets this flag, so the next character shows the whole entry at once with
        // brackets removed.
        m_uiText.text = m_text[m_index].Replace("[", string.Empty).Replace("]", string.Empty);
        break;
      }

      m_currentLine += m_incomingText[i];

      if(m_incomingText[i] == '[') {
        // The '[' was already appended, so it is dropped, then every character up to ']' is added
        // in one step. Each '[' needs a later ']' in the same entry.
        m_currentLine  = m_currentLine.Remove(m_currentLine.Length - 1);
        int k = 1;
        while (m_incomingText[i + k] != ']') {
          m_currentLine += m_incomingText[i + k];
          k++;
        }

        // i now points at the ']', which is never added, and the normal character delay follows.
        i += k;
        
        m_uiText.text = m_currentLine;
        
        if(!m_skip)
          yield return new WaitForSeconds(m_newLineDelay);
      }

      m_uiText.text = m_currentLine;

      if(!m_skip) {
        if (m_incomingText[i] != '\n')
          yield return new WaitForSeconds(m_delayTime + Random.Range(-m_delayRandomizer, m_delayRandomizer));
        else
          yield return new WaitForSeconds(m_newLineDelay);
      }
    }

    yield return new WaitForSeconds(m_newLineDelay);
    m_index++;

    // m_index is advanced only after an entry finishes, so Skip during the final delay starts the
    // same entry again.
    if (m_index == m_text.Length)
      m_finished = true;

    m_skipButton.SetActive(true);
  }

  public void Skip() {
    if(m_finished)
      m_endEvent.Invoke();
    else
      BeginTyping();
  }

  public void EndLine() {
    if (!m_skipLine) {
      m_skipLine = true;
    }
  }
}
