/*
 * A sunlight piece that can bounce: its scripted fall stops, it shrinks and recolors, and physics
 * pushes it upward.
 */
using UnityEngine;

public class Sunlight : Particulate 
{
	public bool m_bounce;
	public float m_speed;
	[Range(0.0f, 1.0f)]
	public float m_bounceScale;
	public Color m_alphaColor;

	void Awake () 
	{
		m_type = PieceType.Sunlight;
	}
 
	public void Bounce ()
	{
		Rigidbody2D body = GetComponent<Rigidbody2D>();
		GetComponent<SpriteRenderer>().color = m_alphaColor;
		// Zeroing both velocities stops the per-frame movement in Particulate and any physics
		// motion before the new push.
		body.velocity = Vector2.zero;
		m_velocity = Vector3.zero;
		body.gravityScale = 0.0f;
		transform.localScale *= m_bounceScale;
		// The push has a random sideways part between -1 and 1 and an upward part of 1, scaled by
		// m_speed.
		body.AddForce(new Vector3(Random.Range(-1.0f, 1.0f), 1.0f, 0f) * m_speed);
		m_bounce = true;
	}
}
