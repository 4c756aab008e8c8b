/*
 * Quantity picker: init stores the price and callback, the plus and minus buttons change count,
 * and Show redraws the count and total. Ok hides the picker and hands count to onOk.
 */
using System;
using UnityEngine;

/// <summary>
/// 购买数量框：名字、单价；加减按钮改数量，显示总价；确定把数量交给 onOk，取消关闭。
/// </summary>
public class NumberTipsControl : MonoBehaviour
{
	private int price;
	private int count;
	private Action<int> onOk;

	public void init(string title, int price, Action<int> onOk)
	{
		this.price = price;
		this.onOk = onOk;
		// Resets to 1 on every init, so reopening does not keep the last quantity.
		count = 1;
		UITools.SetUILabel(transform.FindChild("LabelName"), title);
		// Points each button's message at this object by method name.
		SetButton("ButtonAdd", "Add");
		SetButton("ButtonSub", "Sub");
		SetButton("ButtonOk", "Ok");
		SetButton("ButtonCancel", "Cancel");
		Show();
	}

	void SetButton(string name, string fn)
	{
		UIButtonMessage msg = transform.FindChild(name).GetComponent<UIButtonMessage>();
		msg.target = gameObject;
		msg.functionName = fn;
	}

	void Show()
	{
		UITools.SetUILabel(transform.FindChild("LabelNum"), count.ToString());
		// The total is count times price; for example, 3 at 50 each shows 150.
		UITools.SetUILabel(transform.FindChild("LabelMoney"), (count * price).ToString());
	}

	void Add()
	{
		count++;
		Show();
	}

	void Sub()
	{
		// Never goes below 1.
		if (count > 1) count--;
		Show();
	}

	void Ok()
	{
		// Hides before calling back, so the callback can open the picker again.
		gameObject.SetActive(false);
		onOk(count);
	}

	void Cancel()
	{
		gameObject.SetActive(false);
	}
}
