/*
 * Attaches one public integer index to a GameObject for other scripts to read.
 */
using UnityEngine;

public class ItemData : MonoBehaviour {

    public int index;//道具在数组的索引  

}
