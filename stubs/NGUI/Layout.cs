// Stand-in for NGUI's layout pieces (UIPanel, UIGrid, UIDraggablePanel, SpringPanel, UICenterOnChild, UITextList, UIDragOnChild), written for this project.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public Vector4 clipRange;
}

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	// Added by the game: gives the order of the children to lay out.
	public delegate List<Transform> SortByCustom(ref List<Transform> transforms);

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow;
	public bool sorted;
	public bool hideInactive = true;
	public SortByCustom sortByCustom;

	void Start() { Reposition(); }

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	// Lays the (active) children out in cells of cellWidth x cellHeight, maxPerLine to a line.
	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform t in transform) if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		if (sortByCustom != null) list = sortByCustom(ref list) ?? list;
		int x = 0, y = 0;
		foreach (Transform t in list) {
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * x, -cellHeight * y, z) : new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

public class UIDraggablePanel : MonoBehaviour
{
	public UIScrollBar horizontalScrollBar;
	public UIScrollBar verticalScrollBar;
	public Vector3 currentMomentum = Vector3.zero;

	// The prefab's scroll bars: on a placeholder (missing art) they are made on demand; on objects the code builds they stay unset.
	void Awake()
	{
		if (horizontalScrollBar == null && transform.Find("ScrollBarH") != null) horizontalScrollBar = transform.Find("ScrollBarH").GetComponent<UIScrollBar>();
		if (verticalScrollBar == null && transform.Find("ScrollBarV") != null) verticalScrollBar = transform.Find("ScrollBarV").GetComponent<UIScrollBar>();
	}

	public void ResetPosition() { SetDragAmount(0f, 0f, true); }

	public void UpdateScrollbars(bool recalculateBounds) { }

	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		if (!updateScrollbars) return;
		if (horizontalScrollBar != null) horizontalScrollBar.scrollValue = x;
		if (verticalScrollBar != null) verticalScrollBar.scrollValue = y;
	}

	public bool RestrictWithinBounds(bool instant) { return false; }
}

public class SpringPanel : MonoBehaviour { }

public class UICenterOnChild : MonoBehaviour
{
	public GameObject centeredObject;
}

public class UITextList : MonoBehaviour
{
	public UILabel textLabel;
	public int maxEntries = 50;
	readonly List<string> lines = new List<string>();

	public void Add(string text)
	{
		lines.Add(text);
		if (lines.Count > maxEntries) lines.RemoveAt(0);
		Show();
	}

	public void Clear() { lines.Clear(); Show(); }

	void Show() { if (textLabel != null) textLabel.text = string.Join("\n", lines); }
}

// Game-side addition beside NGUI's drag scripts.
public class UIDragOnChild : MonoBehaviour
{
	public void ReSet() { }
}
