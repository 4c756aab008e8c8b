/*
 * Builds NGUI currency widgets: an integer amount is split into three units, each shown by a
 * prefab holding a sprite and a label, laid out right to left or left to right under a container
 * reused by name. Helpers find or instantiate children by name, measure their width and remove
 * hidden units. Separate helpers build a single yuanbao widget and turn font-tag markup into NGUI
 * bracket colour codes.
 */
using System;
using UnityEngine;

public class UIUtil
{
	public UIUtil()
	{
	}

	public static void CreateMoneyComponent(int money, string componentName, Transform targetTrans, Vector3 position, bool isBinding, bool isStyle, string jinStrColor, string yinStrColor, string tongStrColor, bool isRight = true)
	{
		int num = 0;
		// Example: 1234567 gives jin 123, yin 4567 / 100 = 45, tong 67; jin is not capped and
		// takes everything above 9999.
		int num2 = money / 10000;
		int num3 = money % 10000 / 100;
		int num4 = money % 100;
		// An existing child with this name is reused, so repeated calls update one widget and do
		// not stack new ones.
		Transform transform = targetTrans.FindChild(componentName);
		bool flag = transform == null;
		if (flag)
		{
			GameObject gameObject = new GameObject(componentName);
			gameObject.layer = LayerMask.NameToLayer("ui8");
			gameObject.transform.localPosition = -Vector3.forward;
			gameObject.transform.localEulerAngles = Vector3.zero;
			gameObject.transform.localScale = Vector3.one;
			transform = gameObject.transform;
		}
		float num5 = 0f;
		// Tong is drawn for a zero amount too, so 0 still shows one unit; isStyle forces all three
		// units on.
		bool flag3 = num4 > 0 || money == 0 || isStyle;
		if (flag3)
		{
			Transform moneyComponent = UIUtil.GetMoneyComponent(isBinding, "tong", "tong", tongStrColor + num4 + "[-]", transform, -Vector3.forward, Vector3.one);
			float num6 = UIUtil.MoneyComponentRealSize(moneyComponent);
			// num5 is the running x offset: each shown unit moves the next one left by its
			// measured width, so tong sits rightmost and jin leftmost.
			num5 -= num6;
			num++;
		}
		else
		{
			UIUtil.RemoveMoneyComponent(transform, "tong");
		}
		bool flag4 = num3 > 0 || isStyle;
		if (flag4)
		{
			Transform moneyComponent2 = UIUtil.GetMoneyComponent(isBinding, "yin", "yin", yinStrColor + num3 + "[-]", transform, new Vector3(num5, 0f, -1f), Vector3.one);
			float num7 = UIUtil.MoneyComponentRealSize(moneyComponent2);
			num5 -= num7;
			num++;
		}
		else
		{
			UIUtil.RemoveMoneyComponent(transform, "yin");
		}
		bool flag5 = num2 > 0 || isStyle;
		if (flag5)
		{
			UIUtil.GetMoneyComponent(isBinding, "jin", "jin", jinStrColor + num2 + "[-]", transform, new Vector3(num5, 0f, -1f), Vector3.one);
		}
		else
		{
			UIUtil.RemoveMoneyComponent(transform, "jin");
		}
		// Left alignment recomputes x from 0 for whichever children exist, in jin, yin, tong
		// order, shifting each by 55 minus its width.
		bool flag6 = !isRight;
		if (flag6)
		{
			num5 = 0f;
			Transform transform2 = transform.FindChild("jin");
			Transform transform3 = transform.FindChild("yin");
			Transform transform4 = transform.FindChild("tong");
			bool flag7 = transform2 != null;
			if (flag7)
			{
				float num8 = UIUtil.MoneyComponentRealSize(transform2);
				transform2.localPosition = new Vector3(num5 - (55f - num8), transform2.localPosition.y, transform2.localPosition.z);
				num5 += num8;
			}
			bool flag8 = transform3 != null;
			if (flag8)
			{
				float num9 = UIUtil.MoneyComponentRealSize(transform3);
				transform3.localPosition = new Vector3(num5 - (55f - num9), transform3.localPosition.y, transform3.localPosition.z);
				num5 += num9;
			}
			bool flag9 = transform4 != null;
			if (flag9)
			{
				float num10 = UIUtil.MoneyComponentRealSize(transform4);
				transform4.localPosition = new Vector3(num5 - (55f - num10), transform4.localPosition.y, transform4.localPosition.z);
			}
		}
		transform.parent = targetTrans;
		transform.localPosition = position;
		transform.localScale = Vector3.one;
	}

	private static void RemoveMoneyComponent(Transform parent, string gameObjName)
	{
		Transform child = parent.FindChild(gameObjName);
		if (child != null)
		{
			NGUITools.Destroy(child.gameObject);
		}
	}

	/// <summary>
	/// Width is the label's relative width times its x scale plus the sprite's x scale; both
	/// components must exist among the children.
	/// </summary>
	private static float MoneyComponentRealSize(Transform trans)
	{
		UILabel componentInChildren = trans.GetComponentInChildren<UILabel>();
		float num = (float)componentInChildren.relativeSize.x * componentInChildren.transform.localScale.x;
		UISlicedSprite componentInChildren2 = trans.GetComponentInChildren<UISlicedSprite>();
		float num2 = componentInChildren2.transform.localScale.x + num;
		return num2;
	}

	private static Transform GetMoneyComponent(bool isBanding, string gameObjName, string spriteName, string labelValue, Transform parent, Vector3 position, Vector3 scale)
	{
		// A missing child is instantiated from "UI/Common/Binding" or "FBinding" depending on
		// isBanding; sprite and label are rewritten on every call, so the prefab needs
		// "Background" and "Label" children.
		Transform transform = parent.FindChild(gameObjName);
		bool flag = transform == null;
		if (flag)
		{
			string text = "FBinding";
			bool flag2 = isBanding;
			if (flag2)
			{
				text = "Binding";
			}
			GameObject original = Resources.Load("UI/Common/" + text) as GameObject;
			transform = (UnityEngine.Object.Instantiate(original) as GameObject).transform;
			transform.name = gameObjName;
		}
		transform.FindChild("Background").GetComponent<UISlicedSprite>().spriteName = spriteName;
		transform.FindChild("Label").GetComponent<UILabel>().text = labelValue;
		transform.parent = parent;
		transform.localPosition = position;
		transform.localScale = scale;
		return transform;
	}

	public static void CreateYBComponent(int ybCount, string gameObjName, string colorStr, Vector3 position, bool isBanding, Transform parent)
	{
		// Same reuse-or-load pattern with the BindingYB or FBindingYB prefab; the sprite is always
		// "yuanbao".
		Transform transform = parent.FindChild(gameObjName);
		bool flag = transform == null;
		if (flag)
		{
			string text = "FBindingYB";
			bool flag2 = isBanding;
			if (flag2)
			{
				text = "BindingYB";
			}
			GameObject original = Resources.Load("UI/Common/" + text) as GameObject;
			transform = (UnityEngine.Object.Instantiate(original) as GameObject).transform;
			transform.name = gameObjName;
		}
		transform.FindChild("Background").GetComponent<UISlicedSprite>().spriteName = "yuanbao";
		transform.FindChild("Label").GetComponent<UILabel>().text = colorStr + ybCount.ToString() + "[-]";
		transform.parent = parent;
		transform.localPosition = position;
		transform.localScale = Vector3.one;
	}

	public static string XiuXianFormat2SelfFormat(string value)
	{
		// Example: 《font color='#FF0000'》hi《/font》@@ becomes [FF0000]hi[-] followed by two
		// newlines.
		string result = value.Replace("《font color='#", "[").Replace("'》", "]").Replace("《/font》", "[-]").Replace("@@", "\n\n");
		return result;
	}

	public static string XiuXianFormat2SelfFormat2(string value)
	{
		// Any "'>" in the text becomes "]", not only one closing a font tag.
		string result = value.Replace("<font color='#", "[").Replace("'>", "]").Replace("</font>", "[-]");
		return result;
	}

	public static Vector2 getUILabelArea()
	{
		return default(Vector2);
	}
}
