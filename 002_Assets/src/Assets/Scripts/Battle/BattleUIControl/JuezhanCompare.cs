/*
 * Non-generic comparer ordering BattleRole objects by whole units of absolute local z.
 */
using System.Collections.Generic;
using UnityEngine;

class JuezhanCompare : System.Collections.IComparer    
{
	
	public JuezhanCompare()
	{
		
	}
	
	
	public int Compare(object x, object y)
	{
		// E.g. z -3.7 gives 3 and z 5.2 gives 5, so x sorts first (result -2).
		return Mathf.FloorToInt(Mathf.Abs(((BattleRole)x).battleRole.transform.localPosition.z))-
   		Mathf.FloorToInt(Mathf.Abs(((BattleRole)y).battleRole.transform.localPosition.z));
	}
}
