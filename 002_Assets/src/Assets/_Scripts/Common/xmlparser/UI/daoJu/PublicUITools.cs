/*
 * Defines a component whose Start method is empty; it does nothing.
 */
using UnityEngine;

public class PublicUITools : MonoBehaviour {
	void Start () {
	}
	
}
