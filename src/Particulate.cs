/*
 * Base for falling pieces. Each frame it moves by m_velocity per second; Delete spawns an optional
 * explosion and removes the object.
 */
using UnityEngine;

public enum PieceType { Snowflake, Soot, Sunlight }

public class Particulate : MonoBehaviour 
{
	public bool m_dead;
	public PieceType m_type;
	public Vector3 m_velocity;
	public GameObject m_explosion;
	
	public virtual void Delete () 
	{
		if (m_explosion)
		{
			Instantiate(m_explosion, transform.position, Quaternion.identity);
		}
		Destroy(gameObject);
		// Destroy takes effect at the end of the frame, so the m_dead flag is still readable by
		// other scripts this frame.
		m_dead = true;
	}
	
	void Update () 
	{
		Movement();
	}
	
	public virtual void Movement ()
	{
		transform.position += m_velocity * Time.deltaTime;
	}
}
