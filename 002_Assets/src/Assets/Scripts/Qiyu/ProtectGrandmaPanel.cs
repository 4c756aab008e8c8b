/*
 * Fills the protect panel from a QyProtectInfo: a protection counter out of 3, a matching sprite,
 * two reward slots, and a right panel whose buttons depend on the state code. The buttons are
 * wired by method name to QuGan or LinQu, and each sends a QIYU_PROTECT request through the net
 * facade. The static Instance is assigned in InitData, so it stays null until the first InitData
 * call.
 */
using game.facade;
using game.util;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using UnityEngine;
using com.game.common.game.model.vo.qiyu;

public class ProtectGrandmaPanel : MonoBehaviour { 

	private static ProtectGrandmaPanel protect;
	public static ProtectGrandmaPanel Instance{
		get{return protect;}
	}
	public void InitData(Dictionary d)
	{
		protect = this;
		// The cast throws unless d["data"] holds a QyProtectInfo.
		QyProtectInfo info = (QyProtectInfo)d["data"];

		UITools.SetUILabel(transform.Find("Label1"), "已保护次数：" + info.driveNum + "/3次");
		
		// Below the limit of 3 the "quganHuC" sprite is used, e.g. driveNum 2 gives quganHuC and 3
		// gives quganHu.
		if (info.driveNum < 3) {
			
			transform.Find("Sprite (qiyu25)").GetComponent<UISprite>().spriteName = "quganHuC";
		} else {
			transform.Find("Sprite (qiyu25)").GetComponent<UISprite>().spriteName =  "quganHu";
		}
		Transform rightPanel = transform.Find("RightPanel");
		// State 1 shows the drive button, 2 the claim button, and 3 only the label. Any other
		// value leaves the right panel as it was, but the badge check is still scheduled.
		if(info.state == 1)
		{
			rightPanel.Find("Linqu").gameObject.SetActive(false);
			rightPanel.Find("Qugan").gameObject.SetActive(true);
			rightPanel.Find("Label").gameObject.SetActive(false);
			Transform slot1 = rightPanel.Find("slot1");
			FindType(slot1,info.WuPinID1,info.num1);
			Transform slot2 = rightPanel.Find("slot2");
			FindType(slot2,info.WuPinID2,info.num2);
			UIButtonMessage message1 = rightPanel.Find("Qugan/Button").GetComponent<UIButtonMessage>();
			// UIButtonMessage calls functionName on target, so renaming QuGan or LinQu breaks
			// these buttons.
			message1.target = gameObject;
			message1.functionName = "QuGan";
		}
		// 可以点领取按钮
		else if (info.state == 2)
		{
			rightPanel.Find("Linqu").gameObject.SetActive(true);
			rightPanel.Find("Qugan").gameObject.SetActive(false);
			rightPanel.Find("Label").gameObject.SetActive(false);
			Transform slot1 = rightPanel.Find("slot1");
			FindType(slot1,info.WuPinID1,info.num1);
			Transform slot2 = rightPanel.Find("slot2");
			FindType(slot2,info.WuPinID2,info.num2);
			UIButtonMessage message1 = rightPanel.Find("Linqu/Button").GetComponent<UIButtonMessage>();
			message1.target = gameObject;
			message1.functionName = "LinQu";
		}
		// 没有抽的权限
		else if (info.state == 3)
		{
			rightPanel.Find("Linqu").gameObject.SetActive(false);
			rightPanel.Find("Qugan").gameObject.SetActive(false);
			rightPanel.Find("Label").gameObject.SetActive(true);
			Transform slot1 = rightPanel.Find("slot1");
			FindType(slot1,info.WuPinID1,info.num1);
			Transform slot2 = rightPanel.Find("slot2");
			FindType(slot2,info.WuPinID2,info.num2);
		}
		Delegate a = new Action(()=>{

			QiYuControl.Instance.CheckJiaoBiao ("qy_protect", transform.parent.Find ("DraggablePanel/UIGrid/BaohuUI"));
		});
		// The badge check runs 0.5 seconds later through DelayManager instead of immediately.
		DelayManager.instance.delayToFunction(0.5f,(Action)a);
	
	}
	private void QuGan(GameObject obj)
	{
		// Shows the loading screen and records the start time and isCheck on MainUICtroler, the
		// same way JinRuFuBen does before entering a dungeon.
		Loading.Instance.isLoading (true);
		Dictionary data = new Dictionary ();

		data ["type"] = QyProtectType.D_84_QiYu_Protect_Drive;
		MainUICtroler.BegainTime = (int)Time.realtimeSinceStartup;
		MainUICtroler.isCheck = true;
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification ("QIYU_PROTECT", data);
	}
	
	private void LinQu(GameObject obj)
	{
		// Sets GetGoodsTips.show_flag before the claim request is sent.
		GetGoodsTips.Instance.show_flag = true;
		Loading.Instance.isLoading (true);
		Dictionary data = new Dictionary ();
		
		data ["type"] = QyProtectType.D_83_QiYu_Protect_DriveGoods;
		
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification ("QIYU_PROTECT", data);
	}
	
	/// <summary>
	/// A non-zero item id shows the real reward through setSoltHelper; id 0 shows a mystery reward
	/// with a question-mark icon and hides the quality, count, sprite and hunpo parts.
	/// </summary>
	private void FindType(Transform slot ,int WuPinID,int num)
	{
		if(WuPinID != 0)
		{

			slot.Find("pinzhi").gameObject.SetActive(true);
			slot.Find("num").gameObject.SetActive(true);
			slot.Find("Sprite").gameObject.SetActive(true);
			slot.Find("hunpo").gameObject.SetActive(true);
			UITools.setSoltHelper(slot, slot.Find("Label"), slot.Find("pinzhi"), UITools.GetQuality1, slot.Find("Texture"), slot.Find("num"), num, WuPinID,slot.Find("hunpo"));
		}
		else
		{

			UITools.SetUILabel(slot.Find("Label"),"[000000]神秘奖励");
			UITools.SetUITexture(slot.Find("Texture"),"Icons/icon/wenhao");
			slot.Find("pinzhi").gameObject.SetActive(false);
			slot.Find("num").gameObject.SetActive(false);
			slot.Find("Sprite").gameObject.SetActive(false);
			slot.Find("hunpo").gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Writes the name, a count as "X" plus num (e.g. 5 gives "X5"), the quality sprite and the
	/// texture path straight into the slot.
	/// </summary>
	private void setSlot(Transform slot,string name,int pinzhi,string show,int num){
		
		UITools.SetUILabel(slot.Find("Label"),name);
		UITools.SetUILabel(slot.Find("num"),"X"+num);
		UITools.SetUISprite(slot.Find("pinzhi"),pinzhi);
		UITools.SetUITexture(slot.FindChild("Texture"),show);
	}
	
	/// <summary>
	/// Shows or hides the parent object, not this panel alone.
	/// </summary>
	public void isShow(bool bl)
	{
		transform.parent.gameObject.SetActive(bl);
	}
}
