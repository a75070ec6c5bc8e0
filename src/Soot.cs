/*
 * A soot piece that removes itself from its Icecap's records before being destroyed.
 */
using UnityEngine;

public class Soot : Particulate 
{
	public Icecap m_icecap;

	void Awake () 
	{
		m_type = PieceType.Soot;
	}

	public override void Delete()
	{
		// Soot without an Icecap is simply destroyed.
		if(m_icecap)
		{
			m_icecap.RemoveSoot(this);	
		}
		base.Delete();
	}
}
