/*
 * Tags a GameObject with one of three selectable GUI level values.
 */
using UnityEngine;

public class GUILevel : MonoBehaviour {
	
	public enum SelectGUILevel{
		First,
		Second,
		Three,
	}
	public SelectGUILevel level;
}
