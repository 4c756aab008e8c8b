/*
 * Builds a recharge-gift list from a QyGiftInfo passed in under the "data" key, creating one
 * ChongZhiGiftItem prefab per gift under uiGrid, and counts down the remaining time once a second.
 * InitData must run first, because it sets the static Instance, the gift data, the timer and every
 * slot binding that the other methods use. Clicks on each slot's claim button, the slot icon and
 * the ranking button come back to this object through UIButtonMessage. Claim and ranking requests
 * go out as QIYU_GIFT notifications on the network facade, and SetBtn later restyles one slot,
 * chosen by index, from an index/flag dictionary.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PureMVC.Patterns;
using game.util;
using game.facade;

public class ChongZhiGiftPanel : MonoBehaviour {
	
	public Transform uiGrid;
	private QyGiftInfo qygift;
	/// <summary>
	/// Set only in InitData, so Instance stays null until the panel is first filled.
	/// </summary>
	private static ChongZhiGiftPanel instance;
	
	public static ChongZhiGiftPanel Instance{
		get{
			return instance;
		}
	}
	
	public void InitData(Dictionary d){
		// Destroy is deferred to the end of the frame, so childCount does not shrink during this
		// loop and every old item gets removed.
		for(int i=0;i<uiGrid.childCount;i++){
			Destroy(uiGrid.GetChild(i).gameObject);
		}
		instance = this;
		qygift = (QyGiftInfo)d["data"];
		// Cancelling first keeps repeated InitData calls from stacking several one-second timers
		// on updateTime.
		CancelInvoke("updateTime");
		InvokeRepeating("updateTime",0,1);
		UITools.SetUILabel(transform.Find("money"),qygift.countMoney.ToString());
		// Gifts are keyed 1..size, and each slot is named slot1..slotN with the same number, which
		// LingQu and SetBtn rely on.
		for(int i=0;i<qygift.size;i++){
			GiftInfo info = qygift.giftInfo[i+1];
			SetItem(info,i+1);
		}
		uiGrid.GetComponent<UIGrid>().repositionNow = true;
		UIButtonMessage buttonpai = transform.Find("paihangbang").GetComponent<UIButtonMessage>();
		buttonpai.target = gameObject;
		buttonpai.functionName = "showPaihangbang";
	}
	
	private void SetItem(GiftInfo info,int i){
		Transform t = ((GameObject)Instantiate( Resources.Load("UI/element/ChongZhiGiftItem"))).transform;
		t.parent = uiGrid;
		t.name = "slot"+i;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		GoodsData data = GoodsConfigData.getSelf().getGoodsData(info.itemId);
		UITools.SetUILabel(t.Find("name"),data.name);
		UITools.SetUISprite(t.Find("slot/pinji"),data.quality);
		UITools.SetUITexture(t.Find("slot/Texture"),"Icons/icon/"+data.icon2);
		UITools.SetUILabel(t.Find("money"),info.money.ToString());
		// The last slot has no item after it, so its arrow is hidden.
		if(i==qygift.size){
			t.Find("jiantou").gameObject.SetActive(false);
		}
		UIButtonMessage buttonslot = t.Find("slot").GetComponent<UIButtonMessage>();
		buttonslot.target = gameObject;
		buttonslot.functionName = "showTip";
		Dictionary dictt = new Dictionary();
		dictt["id"] = info.itemId;
		buttonslot.data = dictt;
		// Flag 1 makes the button claimable and routes it to LingQu; flags 0 and 2 gray it out
		// with no handler, and flag 2 also swaps the label sprite. SetBtn repeats this same
		// mapping for a single slot.
		switch(info.flag){
			case 0:
				t.Find("Button/liang").GetComponent<UISprite>().spriteName = "anniu-Gray";
				t.Find("Button/Sprite (qiyu14)").GetComponent<UISprite>().spriteName = "Lingqu";
				t.Find("Button").GetComponent<UIButton>().enabled = false;
			UIButtonMessage buttonl0 = t.Find("Button").GetComponent<UIButtonMessage>();
				buttonl0.target=gameObject;
			buttonl0.functionName = "";
				break;
			case 1:
				t.Find("Button/liang").GetComponent<UISprite>().spriteName = "btRedDi";
				t.Find("Button/Sprite (qiyu14)").GetComponent<UISprite>().spriteName = "Lingqu";
				t.Find("Button").GetComponent<UIButton>().enabled = true;
				UIButtonMessage buttonl1 = t.Find("Button").GetComponent<UIButtonMessage>();
				buttonl1.target = gameObject;
				buttonl1.functionName = "LingQu";
				break;
			case 2:
				t.Find("Button/liang").GetComponent<UISprite>().spriteName = "anniu-Gray";
				t.Find("Button/Sprite (qiyu14)").GetComponent<UISprite>().spriteName = "chongzhi6";
				t.Find("Button").GetComponent<UIButton>().enabled = false;
				UIButtonMessage buttonl2 = t.Find("Button").GetComponent<UIButtonMessage>();
				buttonl2.target=gameObject;
			buttonl2.functionName = "";
				break;
		}
	}
	
	private void LingQu(GameObject obj){
		// The button's parent is the slot item, whose name is "slot" plus the index; Substring(4)
		// strips the four-letter prefix, so "slot3" gives 3.
		int index = Convert.ToInt32(obj.transform.parent.name.Substring(4));
		Dictionary d = new Dictionary();
		d["type"] = QyGiftType.NORMAL;
		d["id"] = "qy_chongzhi";
		d["index"] = index;
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_GIFT",d);
	}
	
	public void SetBtn(Dictionary d){
		int index = (int)d["index"];
		int flag =(int) d["flag"];
		// Finds the slot by the slotN name given in SetItem, so the index must match a slot that
		// InitData created.
		Transform t = uiGrid.Find("slot"+index);
		switch(flag){
		case 0:
			t.Find("Button/liang").GetComponent<UISprite>().spriteName = "anniu-Gray";
			t.Find("Button/Sprite (qiyu14)").GetComponent<UISprite>().spriteName = "Lingqu";
			t.Find("Button").GetComponent<UIButton>().enabled = false;
			UIButtonMessage buttonl0 = t.Find("Button").GetComponent<UIButtonMessage>();
			buttonl0.target=gameObject;
			buttonl0.functionName = "";
			break;
		case 1:
			t.Find("Button/liang").GetComponent<UISprite>().spriteName = "btRedDi";
			t.Find("Button/Sprite (qiyu14)").GetComponent<UISprite>().spriteName = "Lingqu";
			t.Find("Button").GetComponent<UIButton>().enabled = true;
			UIButtonMessage buttonl1 = t.Find("Button").GetComponent<UIButtonMessage>();
			buttonl1.target=gameObject;
			buttonl1.functionName = "LingQu";
			break;
		case 2:
			t.Find("Button/liang").GetComponent<UISprite>().spriteName = "anniu-Gray";
			t.Find("Button/Sprite (qiyu14)").GetComponent<UISprite>().spriteName = "chongzhi6";
			t.Find("Button").GetComponent<UIButton>().enabled = false;
			UIButtonMessage buttonl2 = t.Find("Button").GetComponent<UIButtonMessage>();
			buttonl2.target=gameObject;
			buttonl2.functionName = "";
			break;
		}
	}
	
	/// <summary>
	/// Splits seconds into two-digit hour, minute and second fields; for example 3725 gives s=5,
	/// m=62%60=2, h=1, shown as 01小时02分05秒, and hours are not wrapped at 24.
	/// </summary>
	private string getTime(long time){
			long s = time%60;
			long m = time/60;
			long h = m/60;
			m = m%60;
			return (h<10?"0"+h:h+"")+"小时"+(m<10?"0"+m:m+"")+"分"+(s<10?"0"+s:s+"")+"秒";
	}
	
	private void updateTime(){
		// Shows the value before decrementing, so the first tick (delay 0 from InitData) displays
		// the full remaining time.
		UITools.SetUILabel(transform.Find("time"),getTime(qygift.time));
		qygift.time--;
	}
	
	private void showTip(Dictionary dic){
		// The id comes from the dictionary attached to the slot button in SetItem.
		int id = (int)dic["id"];
		GoodsData data = GoodsConfigData.getSelf().getGoodsData(id);
		GiftBagControl.Instance.AddInfoData(FountController.instance.getInfo(FountController.instance.GuanBin),data.effect1,null,null);
		GiftBagControl.Instance.show();
		
	}
	
	private void showPaihangbang(GameObject obj){
		Dictionary d = new Dictionary();
		// Only the type is sent; no gift id or index goes with the ranking request.
		d["type"] = QyGiftType.PAIHANGBANG;
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_GIFT",d);
	}
}
