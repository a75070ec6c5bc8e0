/*
 * Lets the player drag a sprite with the mouse, only while m_move is set, and deletes pieces it
 * touches. Loose soot it catches is counted through GameManager during the SOOT state.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class Player : MonoBehaviour {

  private bool m_move;

  private Vector3 m_startPosition;
  private Vector3 m_offset;

  private float m_minY;

  [Range(0,100)]
  public float m_minYPercentage;

  public Sprite m_snowCatcher;

  private SpriteRenderer m_renderer;

  public Color m_activeColor;
  public Color m_deactiveColor;
  
  void Awake() {
    m_renderer = GetComponent<SpriteRenderer>();
    m_startPosition = transform.position;
    // The floor is that percentage of the screen height. For example, 20 of 1920 gives a floor
    // 384 pixels above the screen bottom.
    m_minY = Screen.height * m_minYPercentage / 100;
    SetMove(false);
  }
	
  void OnMouseDown() {
    if(m_move)
      m_offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,10.0f));
  }
  
  void OnMouseDrag() {
    if (m_move) {
      Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10.0f);
      // The clamp works in screen pixels: a pointer below m_minY is raised to one pixel above it.
      if (position.y < m_minY)
        position.y = m_minY + 1;
      transform.position = Camera.main.ScreenToWorldPoint(position) + m_offset;
    }
  }  

  void OnTriggerEnter2D(Collider2D other_) {
    Soot soot = other_.GetComponent<Soot>();
    if(soot) {
      // Soot already stuck to an icecap has m_icecap set and is left alone, so only falling soot
      // is caught.
      if (soot.m_icecap == null) {
        if (GameManager.Instance.m_state == GameState.SOOT) {
          GameManager.Instance.AddSoot();
        }
        soot.Delete();
      }
      return;
    }

    Particulate piece = other_.GetComponent<Particulate>();
    if (piece) {
      piece.Delete();
    }
  }

  public void ResetPosition() {
    transform.position = m_startPosition;
    GetComponent<SpriteRenderer>().sprite = m_snowCatcher;
  }

  public void SetMove(bool move_) {
    m_move = move_;
    if (m_move)
      m_renderer.color = m_activeColor;
    else
      m_renderer.color = m_deactiveColor;
  }
}
