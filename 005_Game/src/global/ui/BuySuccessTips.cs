/*
 * Shows a one-line purchase notice with the name coloured by quality, then hides it after two
 * seconds.
 */
using UnityEngine;

/// <summary>
/// 购买成功提示：买到的物品、数量，片刻后自动隐藏。
/// </summary>
public class BuySuccessTips : MonoBehaviour
{
	public void Init(string goodsName, int total, int goodsId)
	{
		UITools.SetUILabel(transform.FindChild("Label"), "购买成功：" + UITools.DrawTheColorFromQuality(goodsName, UITools.GetQuailityFromID(goodsId)) + " x" + total);
		gameObject.SetActive(true);
		// Cancelling first restarts the two-second timer when another purchase arrives while the
		// notice is still shown.
		CancelInvoke("Hide");
		Invoke("Hide", 2f);
	}

	void Hide()
	{
		gameObject.SetActive(false);
	}
}
