// Stand-in for NGUITools, UICamera and UIRoot, written for this project.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		if (parent != null) {
			go.transform.parent = parent.transform;
			go.layer = parent.layer;
		}
		return go;
	}

	public static BoxCollider AddWidgetCollider(GameObject go)
	{
		BoxCollider box = go.GetComponent<BoxCollider>();
		return box != null ? box : go.AddComponent<BoxCollider>();
	}

	// Takes a GameObject out of its parent at once (so that grids no longer count it), then destroys it.
	public static void Destroy(UnityEngine.Object obj)
	{
		if (obj == null) return;
		if (obj is GameObject go) go.transform.parent = null;
		UnityEngine.Object.Destroy(obj);
	}

	public static Camera FindCameraForLayer(int layer)
	{
		foreach (UICamera ui in UICamera.list) if (ui != null && ui.gameObject.activeInHierarchy) return ui.GetComponent<Camera>();
		return null;
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go != null ? go.transform : null; t != null; t = t.parent) {
			T comp = t.gameObject.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	// Removes NGUI's colour codes: [rrggbb] and [-].
	public static string StripSymbols(string text)
	{
		if (text == null) return null;
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < text.Length; i++) {
			if (text[i] == '[') {
				if (i + 2 < text.Length && text[i + 1] == '-' && text[i + 2] == ']') { i += 2; continue; }
				if (i + 7 < text.Length && text[i + 7] == ']' && IsHex(text.Substring(i + 1, 6))) { i += 7; continue; }
			}
			sb.Append(text[i]);
		}
		return sb.ToString();
	}

	static bool IsHex(string s)
	{
		foreach (char c in s) if (!Uri.IsHexDigit(c)) return false;
		return true;
	}
}

public class UICamera : MonoBehaviour
{
	// Added by the game: the object the guide points at.
	public static GameObject CurrentGuidGameObject;
	internal static readonly List<UICamera> list = new List<UICamera>();

	void Awake() { list.Add(this); }
	void OnDestroy() { list.Remove(this); }
}

public class UIRoot : MonoBehaviour { }
