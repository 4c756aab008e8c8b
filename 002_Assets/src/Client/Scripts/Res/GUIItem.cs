/*
 * Attaches any data object to a GameObject so UI click handlers can read it back.
 */
using UnityEngine;

public class GUIItem : MonoBehaviour {
	private object obj;
	public object GameProperty{
		get{
			return obj;
		}
		set{
			obj = value;
		}
	}
}
