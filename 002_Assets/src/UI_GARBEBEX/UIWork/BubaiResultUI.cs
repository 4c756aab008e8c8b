/*
 * Fills the Bubai result panel from a QyBuBaiEnd record: boss name, damage and damage share, the
 * two reward counts, ranking rows for ranks 1 to 10, a separate row for rank -1 and the hero's own
 * rank. On close it tells the net facade that the panel was closed.
 */
using UnityEngine;
using System;
using game.util;
using System.Collections.Generic;

public class BubaiResultUI : MonoBehaviour {
	private static BubaiResultUI instance;

	/// <summary>
	/// Set only in InitAndData, so Instance is null until the panel has been filled once.
	/// </summary>
	public static BubaiResultUI Instance{
		get { 
			return instance;
		} 
	}

	/// <summary>
	/// d must hold a QyBuBaiEnd under the key "data". The boss id is read from
	/// BubaiShenhuaPanel.Instance.info, which must already be set.
	/// </summary>
	public void InitAndData(Dictionary d)
	{
		instance=this;

		QyBuBaiEnd data=(QyBuBaiEnd)d["data"];
		if (!data.isKilled) {
			UITools.SetUILabel (transform.Find ("LabelY"), "未被击杀");
			transform.Find("double").gameObject.SetActive(false);
		}


		GuaiWuData gData=GuaiWuConfigData.getSelf().getGuaiWuData(BubaiShenhuaPanel.Instance.info.BossID);
		UITools.SetUILabel (transform.Find ("name"), gData.name);
		UITools.SetUILabel (transform.Find ("shanghai"), data.damage.ToString ());
		// attackhpbi is in hundredths of a percent: 1234 shows as 12.34%.
		UITools.SetUILabel (transform.Find ("shanghaibi"), ((double)(Convert.ToDouble(data.attackhpbi))/100.00).ToString("0.00")+"%");

		UITools.SetUILabel (transform.Find ("Slot1/num"), "x"+data.Yuanshen);
		UITools.SetUILabel (transform.Find ("Slot2/num"), "x"+data.shengwang+"+"+data.Addshengwang);

		List<QyBubaiPaihang> thepaihanglist=data.paihanglist;
		Transform ugrid=transform.Find ("DragPanel/UIGrid");

		for (int i=0; i<thepaihanglist.Count; i++) {
			// Only ranks 1 to 10 get a row in the grid. Rank -1 fills the separate Last block, and
			// any later -1 entry overwrites it.
			if(thepaihanglist[i].index>=1&&thepaihanglist[i].index<=10)
			{
				Transform obj=((GameObject)Instantiate(Resources.Load("UI/element/BubaiSlot"))).transform;
				obj.parent=ugrid;
				obj.localPosition= Vector3.zero;
				obj.localRotation=Quaternion.identity;
				obj.localScale=Vector3.one;
				
				UITools.SetUILabel (obj.Find ("index"), thepaihanglist[i].index.ToString ());
				UITools.SetUILabel (obj.Find ("name"), thepaihanglist[i].name.ToString ());
				UITools.SetUILabel (obj.Find ("shanghai"), thepaihanglist[i].attackhp+"("+((double)(Convert.ToDouble(thepaihanglist[i].attackhpbi))/100.00).ToString("0.00")+"%)");
				UITools.SetUILabel (obj.Find ("num"), thepaihanglist[i].getYuanshen.ToString ());
			}
			else if(thepaihanglist[i].index==-1)
			{
				transform.Find ("Last").gameObject.SetActive(true);
				UITools.SetUILabel (transform.Find ("Last/name"), thepaihanglist[i].name);
				UITools.SetUILabel (transform.Find ("Last/num"), thepaihanglist[i].getYuanshen.ToString ());
			}

			// Any rank other than -1 shows in paiming, even one above 10, once an entry name
			// matches the hero's campName.
			if(thepaihanglist[i].name==KindUtil.GetHeroInfo().campName&&thepaihanglist[i].index!=-1)
			{
				transform.Find ("LabelX").gameObject.SetActive(true);
				transform.Find ("paiming").gameObject.SetActive(true);
				transform.Find ("wupaiming").gameObject.SetActive(false);
				UITools.SetUILabel (transform.Find ("paiming"), thepaihanglist[i].index.ToString ());
			}
		}
	}

	/// <summary>
	/// Closes the panel through GUIManage before notifying the net facade.
	/// </summary>
	private void Close()
	{
		GUIManage.Instance.CloseRequestUI (gameObject);
		Dictionary d2=new Dictionary ();
		d2 ["type"] = QyBuBaiType.CG_BUBAIRESULT_CLOSE;
		PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification ("QIYU_BUBAI", d2);
	}
}
