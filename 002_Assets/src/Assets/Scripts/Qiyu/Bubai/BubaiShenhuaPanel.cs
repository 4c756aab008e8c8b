/*
 * Fills a boss-event panel from a QyBuBaiInfo passed to InitData, and switches between an "open"
 * view (boss HP, participant count, enter buttons) and a "close" view (next-start countdown, last
 * result, ranking button). Each view starts its own one-second countdown; when a countdown runs
 * out it sends a QIYU_BUBAI OPEN notification through the net facade to request fresh data. The
 * button handlers send QIYU_BUBAI notifications for ranking or entry, or a goods request for
 * exchange. InitData must run first, since it sets the static instance and info that the timers
 * and handlers use.
 */
using System;
using System.Collections.Generic;
using game.facade;
using game.facade.net;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class BubaiShenhuaPanel : MonoBehaviour
{
	/// <summary>
	/// Seconds left on the close view's countdown, seeded from info.NextTimes and decremented by
	/// UpdateTimeC.
	/// </summary>
	private int timec;

	/// <summary>
	/// Seconds left on the open view's countdown, seeded from info.times and decremented by
	/// UpdateTimeO.
	/// </summary>
	public int timeo;

	public QyBuBaiInfo info;

	private QyBuBaiType qygift;

	/// <summary>
	/// Set by InitData, so it points at the most recently initialized panel; the timer callbacks
	/// check its active state.
	/// </summary>
	private static BubaiShenhuaPanel instance;

	public static BubaiShenhuaPanel Instance => instance;

	/// <summary>
	/// Expects d["data"] to hold a QyBuBaiInfo; the cast throws if it holds another type. This can
	/// be called again on new data, because each branch cancels its old timer before starting a new
	/// one.
	/// </summary>
	public void InitData(Dictionary d)
	{
		instance = this;
		info = (QyBuBaiInfo)d["data"];
		GuaiWuData guaiWuData = GuaiWuConfigData.getSelf().getGuaiWuData(info.BossID);
        UITools.SetUILabel(base.transform.Find("name"), guaiWuData.name);
        UITools.SetUITexture(base.transform.Find("show"), "role/" + guaiWuData.showId + "/" + guaiWuData.showId + "_shenti");
        UITools.SetUILabel(base.transform.Find("ysnum"), info.BossYuanshen.ToString());

        Transform transform = base.transform.Find("open");
        Transform transform2 = base.transform.Find("close");
        UIButtonMessage component = base.transform.Find("Btnduihuan").GetComponent<UIButtonMessage>();
		component.target = base.gameObject;
		component.functionName = "DuiHuan";
		// isOpen picks the open or close view; within the open view, isIn picks whether
		// ButtonContuine or BtnTiaozhan is shown, and both route to Enterboss.
		if (info.isOpen)
		{
			if (info.isIn)
			{
                base.transform.parent.Find("LabelNum1").gameObject.SetActive(value: false);
				base.transform.parent.Find("LabelNum2").gameObject.SetActive(value: false);
				base.transform.parent.Find("Sprite (24)").gameObject.SetActive(value: false);
				base.transform.parent.Find("Sprite (25)").gameObject.SetActive(value: false);
                base.transform.Find("Btnduihuan").gameObject.SetActive(value: true);
				base.transform.Find("xueshur").gameObject.SetActive(value: true);
				base.transform.Find("xueshul").gameObject.SetActive(value: false);
				UITools.SetUILabel(base.transform.Find("xueshur/Num"), KindUtil.GetBagGoodsNum(11000004).ToString());
				transform.Find("BtnTiaozhan").gameObject.SetActive(value: false);
				transform.Find("ButtonContuine").gameObject.SetActive(value: true);
			}
			else
			{
				base.transform.parent.Find("LabelNum1").gameObject.SetActive(value: false);
				base.transform.parent.Find("LabelNum2").gameObject.SetActive(value: true);
				base.transform.parent.Find("Sprite (24)").gameObject.SetActive(value: false);
				base.transform.parent.Find("Sprite (25)").gameObject.SetActive(value: true);
				base.transform.Find("Btnduihuan").gameObject.SetActive(value: false);
				base.transform.Find("xueshur").gameObject.SetActive(value: false);
				base.transform.Find("xueshul").gameObject.SetActive(value: true);
				UITools.SetUILabel(base.transform.Find("xueshul/Num"), KindUtil.GetBagGoodsNum(11000004).ToString());
				transform.Find("BtnTiaozhan").gameObject.SetActive(value: true);
				transform.Find("ButtonContuine").gameObject.SetActive(value: false);
			}
			transform.gameObject.SetActive(value: true);
			transform2.gameObject.SetActive(value: false);
			timeo = info.times;
			// Cancelling first keeps a re-init from stacking a second repeating timer. When timeo
			// is 0 or less, no timer starts and the label keeps its old text.
			CancelInvoke("UpdateTimeO");
			if (timeo > 0)
			{
				InvokeRepeating("UpdateTimeO", 0f, 1f);
			}
			UITools.SetUILabel(transform.Find("renshu"), info.num.ToString());
			UITools.SetUILabel(transform.Find("xueliang"), info.nowHp + "/" + info.maxHp);
			// Fraction of HP left; for example 250/1000 gives a slider value of 0.25.
			transform.Find("Progress Bar").GetComponent<UISlider>().sliderValue = Convert.ToSingle(info.nowHp) / Convert.ToSingle(info.maxHp);
			UIButtonMessage component2 = transform.Find("BtnTiaozhan").GetComponent<UIButtonMessage>();
			component2.target = base.gameObject;
			component2.functionName = "Enterboss";
			UIButtonMessage component3 = transform.Find("ButtonContuine").GetComponent<UIButtonMessage>();
			component3.target = base.gameObject;
			component3.functionName = "Enterboss";
		}
		else
		{
            base.transform.parent.Find("LabelNum1").gameObject.SetActive(value: false);
			base.transform.parent.Find("LabelNum2").gameObject.SetActive(value: false);
			base.transform.parent.Find("Sprite (24)").gameObject.SetActive(value: false);
			base.transform.parent.Find("Sprite (25)").gameObject.SetActive(value: false);
			base.transform.Find("Btnduihuan").gameObject.SetActive(value: true);
			base.transform.Find("xueshur").gameObject.SetActive(value: true);
			base.transform.Find("xueshul").gameObject.SetActive(value: false);
			UITools.SetUILabel(base.transform.Find("xueshur/Num"), KindUtil.GetBagGoodsNum(11000004).ToString());
			transform.gameObject.SetActive(value: false);
			transform2.gameObject.SetActive(value: true);
            UITools.SetUILabel(transform2.Find("name"), guaiWuData.name);
            timec = info.NextTimes;
			CancelInvoke("UpdateTimeC");
			if (timec > 0)
			{
				InvokeRepeating("UpdateTimeC", 0f, 1f);
			}
			// A name of "-1" shows the weijisha node; any other name shows jisha with that name
			// and its yuanshen value.
			if (info.name == "-1")
			{
				transform2.Find("weijisha").gameObject.SetActive(value: true);
				transform2.Find("jisha").gameObject.SetActive(value: false);
			}
			else
			{
				transform2.Find("weijisha").gameObject.SetActive(value: false);
				transform2.Find("jisha").gameObject.SetActive(value: true);
				UITools.SetUILabel(transform2.Find("jisha/name"), info.name);
				UITools.SetUILabel(transform2.Find("jisha/ysnum"), info.yuanshen.ToString());
			}
			UITools.SetUILabel(transform2.Find("ysnum"), KindUtil.GetHeroInfo().YuanShen.ToString());
			UIButtonMessage component4 = transform2.Find("BtnView").GetComponent<UIButtonMessage>();
			component4.target = base.gameObject;
			component4.functionName = "ShowPaihang";
		}
	}

	private void UpdateTimeC()
	{
		// The label shows the value and then decrements it, so timec = 2 displays 2, 1, 0. On the
		// fourth tick timec is -1, the refresh is sent and the timer stops.
		if (timec >= 0)
		{
			UITools.SetUILabel(base.transform.Find("close/time"), KindUtil.getTime(timec));
			timec--;
			return;
		}
		// The refresh request is sent only while the panel is active, but the timer is cancelled
		// either way.
		if (instance.gameObject.activeSelf)
		{
			Dictionary dictionary = new Dictionary();
			dictionary["type"] = QyBuBaiType.OPEN;
			Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_BUBAI", dictionary);
		}
		CancelInvoke("UpdateTimeC");
	}

	private void UpdateTimeO()
	{
		// Same count-down-then-refresh pattern as UpdateTimeC, driven by timeo and writing to the
		// open view's label.
		if (timeo >= 0)
		{
			UITools.SetUILabel(base.transform.Find("open/time"), KindUtil.getTime(timeo));
			timeo--;
			return;
		}
		if (instance.gameObject.activeSelf)
		{
			Dictionary dictionary = new Dictionary();
			dictionary["type"] = QyBuBaiType.OPEN;
			Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_BUBAI", dictionary);
		}
		CancelInvoke("UpdateTimeO");
	}

	private void ShowPaihang()
	{
		Dictionary dictionary = new Dictionary();
		dictionary["type"] = QyBuBaiType.PAIHANG;
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_BUBAI", dictionary);
	}

	/// <summary>
	/// obj is the clicked button. Only BtnTiaozhan requires at least 5 of item 11000004; for
	/// example, with 4 in the bag it shows the message and sends nothing, while ButtonContuine
	/// always sends ENTER.
	/// </summary>
	private void Enterboss(GameObject obj)
	{
		if (KindUtil.GetBagGoodsNum(11000004) < 5 && obj.name == "BtnTiaozhan")
		{
			SystemInfoControl.Instance.ShowInfo("挑战符数量少于5");
			return;
		}
		Dictionary dictionary = new Dictionary();
		dictionary["type"] = QyBuBaiType.ENTER;
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_BUBAI", dictionary);
	}

	/// <summary>
	/// Sends SC_GET_GOODS with argument 6 through NetFacade rather than the QIYU_BUBAI
	/// notification, and turns on the loading indicator while the request is pending.
	/// </summary>
	private void DuiHuan()
	{
		((Facade)NetFacade.GetInstance()).SendNotification(NetFacadeCMD.SC_GET_GOODS, 6);
		Loading.Instance.isLoading(true);
	}
}
