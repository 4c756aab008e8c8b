/*
 * Sets GuanQiaManager.isForbitDrag true while enabled, false once disabled.
 */
using UnityEngine;

public class ForbitDragMap : MonoBehaviour {

    void OnEnable () {
        GuanQiaManager.isForbitDrag = true;
    }
    void OnDisable()
    {
        GuanQiaManager.isForbitDrag = false;
    }
    
}
