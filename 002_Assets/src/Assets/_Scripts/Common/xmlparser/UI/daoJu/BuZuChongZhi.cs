/*
 * Defines a component whose Start method is empty, so attaching it adds no behaviour.
 */
using UnityEngine;

public class BuZuChongZhi : MonoBehaviour {

	void Start () {
		
	}
}
