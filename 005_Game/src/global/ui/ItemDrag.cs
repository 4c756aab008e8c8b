/*
 * Moves a dragged dizi with the pointer and, on a drop, tells trans which dizi landed on which
 * slot.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 布阵里可拖动的弟子：拖动时跟着走；别的弟子放到它上面时，告诉界面（trans）把拖来的弟子换到这个位置。
/// </summary>
public class ItemDrag : MonoBehaviour
{
	public Transform trans;

	void OnDrag(Vector2 delta)
	{
		transform.localPosition += new Vector3(delta.x, delta.y, 0);
	}

	void OnDrop(GameObject dragged)
	{
		// The list is ordered as the dragged dizi first, then the parent slot of this dizi.
		trans.SendMessage("DragFinish", new List<Transform> { dragged.transform, transform.parent });
	}
}
