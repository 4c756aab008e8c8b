/*
 * Fills the shortage prompt's texts, wires its action button to send fn to target, and points its
 * close button at Close, which destroys the prompt.
 */
using UnityEngine;

/// <summary>
/// “物品不足”提示（预设 Tips/WuPinBuZu）：标题、说明，按钮把 fn 发给 target（带 data），关闭按钮销毁提示。
/// </summary>
public class WuPinBuZu : MonoBehaviour
{
	public void InitData(string title, string text, GameObject target, string fn, object data, string btnText)
	{
		UITools.SetUILabel(transform.FindChild("LabelTitle"), title);
		UITools.SetUILabel(transform.FindChild("LabelText"), text);
		UITools.SetUILabel(transform.FindChild("Button/Label"), btnText);
		UIButtonMessage msg = transform.FindChild("Button").GetComponent<UIButtonMessage>();
		msg.target = target;
		msg.functionName = fn;
		// With the UIButtonMessage shown, null data sends the button's own GameObject instead, and
		// a null target sends fn to the button itself.
		msg.data = data;
		msg = transform.FindChild("ButtonClose").GetComponent<UIButtonMessage>();
		msg.target = gameObject;
		msg.functionName = "Close";
	}

	void Close()
	{
		UITools.destroyGameObject(gameObject);
	}
}
