/*
 * Builds an exchange-shop panel from the SC_LBGoodsVO list passed under "data", placing offers
 * four to a row in rows made from a prefab when needed. It keeps each slot's limit label and
 * exchange button in step with its offer. Clicking an exchange button stores the slot in
 * selectedObj and sends a buy request, and UpdataData must then receive the reply so it can
 * refresh that same slot. Slots on a timed limit (buyLimitType 3) are held in tlist, which
 * UpdateTime counts down once per second until frushData restores them.
 */
using System;
using System.Collections.Generic;
using com.game.common.config.configData;
using game.facade;
using game.facade.net;
using game.model.vo.goods;
using game.model.vo.HeroPlayer;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class YuanShenStoreUI : MonoBehaviour
{
	/// <summary>
	/// Slot root (the object whose GUIItem holds the offer) of the last exchange clicked;
	/// UpdataData reads it, so itemBuy must have set it before a buy reply arrives.
	/// </summary>
	private GameObject selectedObj;
	/// <summary>
	/// Assigned only in InitAndData, so instance is null until the first call and then points at
	/// the last panel initialised.
	/// </summary>
	private static YuanShenStoreUI Instance;
	/// <summary>
	/// Slot roots whose offer is waiting out a timed limit. SetItem adds to it without checking,
	/// while UpdataData checks Contains first.
	/// </summary>
	private List<Transform> tlist = new List<Transform>();

	public YuanShenStoreUI()
	{
	}

	public static YuanShenStoreUI instance
	{
		get
		{
			return YuanShenStoreUI.Instance;
		}
	}

	public void InitAndData(Dictionary d)
	{
		YuanShenStoreUI.Instance = this;
		// Rows are children of this grid, and a row with the matching name is reused, so calling
		// again overwrites the existing slots in place.
		Transform transform = this.transform.Find("DaoJuPanel/DraggablePanel/UIGrid");
		List<SC_LBGoodsVO> list = (List<SC_LBGoodsVO>)d["data"];
		for (int i = 0; i < list.Count; i++)
		{
			// Index i maps to row i / 4 and slot i % 4; for example, i = 5 gives YuanShenList_1
			// and YuanShenItem_1.
			Transform transform2 = transform.Find("YuanShenList_" + Mathf.CeilToInt((float)(i / 4)));
			if (transform2 == null)
			{
				// SetItem uses the found slot directly, so the prefab must contain children
				// YuanShenItem_0 through YuanShenItem_3.
				transform2 = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/element/YuanShenList"))).transform;
				transform2.parent = transform;
				transform2.localPosition = -Vector3.forward;
				transform2.localScale = Vector3.one;
				transform2.name = "YuanShenList_" + Mathf.CeilToInt((float)(i / 4));
			}
			Transform transform3 = transform2.Find("YuanShenItem_" + i % 4);
			this.SetItem(list[i], transform3);
		}
		UIGrid component = transform.GetComponent<UIGrid>();
		// Rows are ordered by the number after the underscore, so YuanShenList_10 follows
		// YuanShenList_9 rather than YuanShenList_1 as a text sort would place it.
		component.sortByCustom = new UIGrid.SortByCustom(this.sort);
		transform.GetComponent<UIGrid>().Reposition();
		UIButtonMessage component2 = this.transform.Find("ButtonClose").GetComponent<UIButtonMessage>();
		component2.target = base.gameObject;
		component2.functionName = "Close";
		UIButtonMessage component3 = this.transform.Find("ButtonReturn").GetComponent<UIButtonMessage>();
		component3.target = base.gameObject;
		component3.functionName = "Return";
		// Shows the hero's YuanShen value, which itemBuy compares prices against; UpdataData
		// rewrites this label after each purchase.
		UITools.SetUILabel(this.transform.Find("Label"), KindUtil.GetHeroInfo().YuanShen.ToString());
	}

	/// <summary>
	/// Fills one slot from an offer and the ShopData looked up by its SP_Id. The limit checks run
	/// in order: unlimited (buyLimitNum -1), then remaining count, then limit type 1 or 2, then
	/// type 3 (timed). After that, a team or VIP level requirement can override the label and hide
	/// the button even for an offer that is still available.
	/// </summary>
	private void SetItem(SC_LBGoodsVO vo, Transform child)
	{
		ShopData shopData = ShopConfigData.getSelf().getShopData(vo.SP_Id);
		// The offer is stored on the slot root; itemBuy climbs two parents from the button to read
		// it back.
		child.GetComponent<GUIItem>().GameProperty = vo;
		child.Find("BgTexture").gameObject.SetActive(false);
		Transform transform = child.Find("info");
		transform.gameObject.SetActive(true);
		Transform transform2 = transform.Find("Cao");
		UITools.setSoltHelper(transform2, transform2.Find("LabelName"), transform2.Find("Sprite (MPXX0039)"), new Func<int, string>(UITools.GetQuality1), 
			transform2.Find("Texture"), transform2.Find("Label"), shopData.num, shopData.goodsId, transform2.Find("hunpo"));
		// The detail button holds the same offer reference, so ShowTips can read it straight from
		// the clicked object.
		transform2.Find("ButtonFind").GetComponent<GUIItem>().GameProperty = vo;
		UIButtonMessage component = transform2.Find("ButtonFind").GetComponent<UIButtonMessage>();
		component.target = base.gameObject;
		component.functionName = "ShowTips";
		if (vo.buyLimitNum == -1)
		{
			UITools.SetUILabel(transform.Find("buylimit"), "可无限兑换");
			transform.Find("BtnDuihuan").gameObject.SetActive(true);
		}
		else if (vo.ShengyuNum > 0)
		{
			// Shows remaining over limit; for example, ShengyuNum 2 and buyLimitNum 5 read as 2/5.
			UITools.SetUILabel(transform.Find("buylimit"), string.Concat(new object[]
			{
				"可兑换",
				vo.ShengyuNum,
				"/",
				vo.buyLimitNum,
				"次"
			}));
			transform.Find("BtnDuihuan").gameObject.SetActive(true);
		}
		else if (vo.buyLimitType == 1 || vo.buyLimitType == 2)
		{
			UITools.SetUILabel(transform.Find("buylimit"), "不可兑换");
			transform.Find("BtnDuihuan").gameObject.SetActive(false);
		}
		else if (vo.buyLimitType == 3)
		{
			// No label is written here, because UpdateTime fills in the countdown on its first run
			// (InvokeRepeating starts with a delay of 0).
			transform.Find("BtnDuihuan").gameObject.SetActive(false);
			this.tlist.Add(child);
			// Cancelling first keeps a single repeating UpdateTime even when several timed slots
			// are set up.
			base.CancelInvoke("UpdateTime");
			base.InvokeRepeating("UpdateTime", 0f, 1f);
		}
		if (vo.buy_Type == 1)
		{
			// buy_Type 1 gates on team level (campLv) and 2 on VIP level; for any other value,
			// buy_Limit is not checked.
			if (KindUtil.GetHeroInfo().campLv < vo.buy_Limit)
			{
				UITools.SetUILabel(transform.Find("buylimit"), "队伍等级" + vo.buy_Limit + "级可兑换");
				transform.Find("BtnDuihuan").gameObject.SetActive(false);
			}
		}
		else if (vo.buy_Type == 2 && KindUtil.GetHeroInfo().vipLvl < vo.buy_Limit)
		{
			UITools.SetUILabel(transform.Find("buylimit"), "VIP等级" + vo.buy_Limit + "级可兑换");
			transform.Find("BtnDuihuan").gameObject.SetActive(false);
		}
		// label values 1 and 2 select a corner badge sprite; any other value hides the badge.
		if (vo.label == 1)
		{
			transform.FindChild("Sprite (store26)").GetComponent<UISprite>().spriteName = "store26";
		}
		else if (vo.label == 2)
		{
			transform.FindChild("Sprite (store26)").GetComponent<UISprite>().spriteName = "store25";
		}
		else
		{
			transform.FindChild("Sprite (store26)").gameObject.SetActive(false);
		}
		UITools.SetUILabel(transform.Find("jiage/price"), vo.price.ToString());
		UITools.SetUILabel(transform.Find("des"), shopData.des);
		UIButtonMessage component2 = transform.Find("BtnDuihuan").GetComponent<UIButtonMessage>();
		component2.target = base.gameObject;
		component2.functionName = "itemBuy";
	}

	/// <summary>
	/// Compares two transforms by the integer after the first underscore in their names. A name
	/// with no underscore counts as -1 and sorts first, and the suffix must be numeric for
	/// Convert.ToInt32.
	/// </summary>
	private int SortByName(Transform a, Transform b)
	{
		string name = a.name;
		string[] array = name.Split(new char[]
		{
			'_'
		});
		int num = -1;
		if (array != null && array.Length > 1)
		{
			num = Convert.ToInt32(array[1]);
		}
		string name2 = b.name;
		string[] array2 = name2.Split(new char[]
		{
			'_'
		});
		int num2 = -1;
		if (array2 != null && array2.Length > 1)
		{
			num2 = Convert.ToInt32(array2[1]);
		}
		return num.CompareTo(num2);
	}

	/// <summary>
	/// Delegate handed to UIGrid; it sorts the given list in place and returns that same list.
	/// </summary>
	private List<Transform> sort(ref List<Transform> tranforms)
	{
		tranforms.Sort(new Comparison<Transform>(this.SortByName));
		return tranforms;
	}

	private void ShowTips(GameObject gameObj)
	{
		SC_LBGoodsVO sC_LBGoodsVO = (SC_LBGoodsVO)gameObj.transform.GetComponent<GUIItem>().GameProperty;
		UITools.showTips(sC_LBGoodsVO.id, sC_LBGoodsVO.num);
	}

	/// <summary>
	/// The button sits two levels below the slot root (slot/info/BtnDuihuan), so parent.parent
	/// reaches the GUIItem holding the offer. The price is checked locally against YuanShen before
	/// a type 6 request for one unit is sent.
	/// </summary>
	private void itemBuy(GameObject gameObj)
	{
		this.selectedObj = gameObj.transform.parent.parent.gameObject;
		GUIItem component = gameObj.transform.parent.parent.GetComponent<GUIItem>();
		SchoolInfoVO heroInfo = KindUtil.GetHeroInfo();
		if (component != null && component.GameProperty != null)
		{
			SC_LBGoodsVO sC_LBGoodsVO = (SC_LBGoodsVO)component.GameProperty;
			if (sC_LBGoodsVO.price > heroInfo.YuanShen)
			{
				SystemInfoControl.Instance.ShowInfo("元神不足");
				return;
			}
			Dictionary dictionary = new Dictionary();
			dictionary["type"] = 6;
			dictionary["SP_Id"] = sC_LBGoodsVO.SP_Id;
			dictionary["num"] = 1;
			Loading.Instance.isLoading(true);
			GetGoodsTips.Instance.show_flag = true;
			NetFacade.GetInstance().SendNotification(NetFacadeCMD.SC_BUY_GOODS, dictionary);
		}
	}

	/// <summary>
	/// Handles the reply for the slot last clicked in itemBuy. It refreshes the YuanShen label,
	/// stores the new remaining count from "shengyunum" and re-runs the same limit branches as
	/// SetItem. For a timed limit it also reads the countdown from "time" and makes sure the slot
	/// is in tlist.
	/// </summary>
	public void UpdataData(Dictionary dic)
	{
		UITools.SetUILabel(this.transform.Find("Label"), KindUtil.GetHeroInfo().YuanShen.ToString());
		SC_LBGoodsVO sC_LBGoodsVO = (SC_LBGoodsVO)this.selectedObj.transform.GetComponent<GUIItem>().GameProperty;
		sC_LBGoodsVO.ShengyuNum = (int)dic["shengyunum"];
		if (sC_LBGoodsVO.buyLimitNum == -1)
		{
			UITools.SetUILabel(this.selectedObj.transform.Find("info/buylimit"), "可无限兑换");
			this.selectedObj.transform.Find("info/BtnDuihuan").gameObject.SetActive(true);
		}
		else if (sC_LBGoodsVO.ShengyuNum > 0)
		{
			// A slot that is available again leaves the countdown list, and the timer is restarted
			// after the change.
			if (this.tlist.Contains(this.selectedObj.transform))
			{
				this.tlist.Remove(this.selectedObj.transform);
				base.CancelInvoke("UpdateTime");
				base.InvokeRepeating("UpdateTime", 0f, 1f);
			}
			UITools.SetUILabel(this.selectedObj.transform.Find("info/buylimit"), string.Concat(new object[]
			{
				"可兑换",
				sC_LBGoodsVO.ShengyuNum,
				"/",
				sC_LBGoodsVO.buyLimitNum,
				"次"
			}));
			this.selectedObj.transform.Find("info/BtnDuihuan").gameObject.SetActive(true);
		}
		else if (sC_LBGoodsVO.buyLimitType == 1 || sC_LBGoodsVO.buyLimitType == 2)
		{
			UITools.SetUILabel(this.selectedObj.transform.Find("info/buylimit"), "不可兑换");
			this.selectedObj.transform.Find("info/BtnDuihuan").gameObject.SetActive(false);
		}
		else if (sC_LBGoodsVO.buyLimitType == 3)
		{
			this.selectedObj.transform.Find("info/BtnDuihuan").gameObject.SetActive(false);
			sC_LBGoodsVO.DelayTime = (int)dic["time"];
			this.selectedObj.transform.GetComponent<GUIItem>().GameProperty = sC_LBGoodsVO;
			if (!this.tlist.Contains(this.selectedObj.transform))
			{
				this.tlist.Add(this.selectedObj.transform);
			}
			base.CancelInvoke("UpdateTime");
			base.InvokeRepeating("UpdateTime", 0f, 1f);
		}
	}

	/// <summary>
	/// Resets a slot whose countdown has ended. It removes the slot from tlist and shows the full
	/// limit as available (for example, buyLimitNum 3 reads 3/3) without sending anything to the
	/// server.
	/// </summary>
	public void frushData(GameObject obj)
	{
		SC_LBGoodsVO sC_LBGoodsVO = (SC_LBGoodsVO)obj.transform.GetComponent<GUIItem>().GameProperty;
		if (this.tlist.Contains(obj.transform))
		{
			this.tlist.Remove(obj.transform);
			base.CancelInvoke("UpdateTime");
			base.InvokeRepeating("UpdateTime", 0f, 1f);
		}
		UITools.SetUILabel(obj.transform.Find("info/buylimit"), string.Concat(new object[]
		{
			"可兑换",
			sC_LBGoodsVO.buyLimitNum,
			"/",
			sC_LBGoodsVO.buyLimitNum,
			"次"
		}));
		obj.transform.Find("info/BtnDuihuan").gameObject.SetActive(true);
	}

	/// <summary>
	/// Clears the currently shown UI state and then closes this panel.
	/// </summary>
	private void Close()
	{
		GUIManage.Instance.ClearNowShowUI();
		GUIManage.Instance.CloseRequestUI2(base.gameObject);
	}

	/// <summary>
	/// Closes this panel and sends QIYU_BUBAI with type Open to the net facade.
	/// </summary>
	private void Return()
	{
		GUIManage.Instance.CloseRequestUI(base.gameObject);
		Dictionary dictionary = new Dictionary();
		dictionary["type"] = QyBuBaiType.Open;
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_BUBAI", dictionary);
	}

	/// <summary>
	/// Called once per second by InvokeRepeating. Each timed slot's DelayTime is shown and then
	/// decremented, so a value of 0 is still displayed once before the next tick hands the slot to
	/// frushData.
	/// </summary>
	private void UpdateTime()
	{
		GUIItem component = null;
		for (int i = 0; i < this.tlist.Count; i++)
		{
			component = this.tlist[i].GetComponent<GUIItem>();
			SC_LBGoodsVO sC_LBGoodsVO = (SC_LBGoodsVO)component.GameProperty;
			if (sC_LBGoodsVO.DelayTime >= 0)
			{
				UITools.SetUILabel(this.tlist[i].Find("info/buylimit"), KindUtil.getTime(sC_LBGoodsVO.DelayTime) + "后可兑换");
				sC_LBGoodsVO.DelayTime--;
			}
			else
			{
				this.frushData(this.tlist[i].gameObject);
			}
		}
	}
}
