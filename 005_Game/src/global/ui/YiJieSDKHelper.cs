/*
 * Keeps a static handle to itself and passes recharge purchases to the SDK's pay call, naming this
 * object and its PayResult method as the reply target.
 */
using System;
using UnityEngine;
using game.model.vo.goods;

/// <summary>
/// 易接渠道 SDK 的包装：日志、登录标记、支付（交给 SDK）。
/// </summary>
public class YiJieSDKHelper : MonoBehaviour
{
	public static YiJieSDKHelper Instance;
	public static bool bLogined;

	void Awake()
	{
		Instance = this;
	}

	public static void androidLog(string tag, string msg)
	{
		Debug.Log(tag + ": " + msg);
	}

	// 价格单位为分；订单号作为回传信息
	public void YiJieSDKPay(SC_ChongZhiVO goods)
	{
		// Example: a price string of "6.00" becomes 600 cents; Convert.ToDecimal avoids the
		// rounding that float would bring.
		SFOnlineHelper.pay(gameObject, (int)(Convert.ToDecimal(goods.xianJiaNumStr) * 100), goods.goodName, Convert.ToInt32(goods.goodCountNumStr), goods.dingdanNum, string.Empty, "PayResult");
	}
}
