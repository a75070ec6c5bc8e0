using UnityEngine;

/// <summary>
/// Falls with the base velocity and sways sideways at one unit per second.
/// </summary>
public class Snowflake : Particulate
{
	public Vector2 m_bounds;
	public Sprite[] m_sprites;
	
	private bool m_swayRight;
	private float m_timer;
	
	void Awake()
	{
		m_type = PieceType.Snowflake;
		// m_sprites must not be empty; Random.Range with ints excludes the upper bound.
		GetComponent<SpriteRenderer>().sprite = m_sprites[Random.Range(0, m_sprites.Length)];
	}
	
	void Start () 
	{
		transform.RotateAround(transform.position, Vector3.forward, Random.Range(0, 360));
	}
	
	/// <summary>
	/// The side step adds to the base movement rather than replacing it.
	/// </summary>
	public override void Movement()
	{
		base.Movement();
		
		if (m_swayRight)
		{
			transform.position += Vector3.right * Time.deltaTime;
		}
		else
		{
			transform.position -= Vector3.right * Time.deltaTime;
		}
		
		m_timer -= Time.deltaTime;
		
		// Direction flips when the timer runs out or x is past m_bounds.x or m_bounds.y and still
		// heading away. The timer is added to, not reset, so an overdue timer may need several
		// flips before it is positive again.
		if (m_timer <= 0 || (transform.position.x < m_bounds.x && !m_swayRight) || (transform.position.x > m_bounds.y && m_swayRight))
		{
			m_swayRight = !m_swayRight;
			m_timer += Random.Range(0.0f, 1.5f);
		}
	}
}
