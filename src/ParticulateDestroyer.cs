/*
 * A trigger zone that deletes entering pieces whose type matches the zone's enabled kill flags.
 */
using UnityEngine;

public class ParticulateDestroyer : MonoBehaviour 
{
	public bool m_killSnow;
	public bool m_killSoot;
	public bool m_killSun;
	
	void OnTriggerEnter2D(Collider2D other_)
	{
		Particulate piece = other_.GetComponent<Particulate>();
		
		if(piece)
		{
			// Each type is checked against its own flag, and pieces of a type whose flag is off
			// pass through untouched.
			if((piece.m_type == PieceType.Snowflake && m_killSnow) || 
			(piece.m_type == PieceType.Soot && m_killSoot) || 
			(piece.m_type == PieceType.Sunlight && m_killSun))
			{
				piece.Delete();
			}
		}
	}
}
