/*
 * Builds a list of notice items, each showing a description, an elapsed-time text and a claim
 * button when the reward is available but not yet taken. InitData instantiates one prefab per
 * EnYuanSystemInfo under uiGrid and installs a sort that puts claimable items first. GetAward
 * sends the item's messageId to the network facade and remembers the pressed button. UpdataData
 * then hides that button and repositions the grid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using game.util;
using game.net;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using game.facade;



public class SystemPanel : MonoBehaviour {
	public Transform uiGrid;
	private GameObject clickButton;
	
	private static SystemPanel instance;
	public static SystemPanel Instance{
		get{
			return instance;
		}
	}
	
	
	public void InitData(Dictionary d)
	{
		// Instance stays null until InitData has run once.
		instance = this;
		List<EnYuanSystemInfo> data = new List<EnYuanSystemInfo>();
		data = (List<EnYuanSystemInfo>)d["data"];
		for(int i = 0;i<data.Count;i++)
		{
			Transform tmp = ((GameObject)Instantiate(Resources.Load("UI/element/enyuanSystemItem"))).transform;
			tmp.parent = uiGrid;
			tmp.localPosition = Vector3.zero;
			tmp.localScale =Vector3.one;
			tmp.name = "item";
			// The info is stored on the item so that the sort and GetAward can read it back later.
			tmp.GetComponent<GUIItem>().GameProperty = data[i];
			Transform info = tmp.Find("GroupS");
			UITools.SetUILabel(info.Find("info/des"), data[i].Context);
			UITools.SetUILabel(info.Find("info/time"), GetTime(data[i].time));
			// The claim button is shown only when isHas is true and isGet is false.
			if(data[i].isHas&&!data[i].isGet)
			{
				info.Find("ButtonGet").gameObject.SetActive(true);
				UIButtonMessage uiButtonMessage = info.Find("ButtonGet").GetComponent<UIButtonMessage>();
				uiButtonMessage.functionName = "GetAward";
				uiButtonMessage.target = gameObject;
			}
			else
				info.Find("ButtonGet").gameObject.SetActive(false);
		}
		UIGrid tmpGrid = uiGrid.GetComponent<UIGrid>();
		tmpGrid.sortByCustom = sortByCustom;
		tmpGrid.sorted=true;
	}
	
	/// <summary>
	/// Splits items by whether their claim button is active and puts claimable ones first; each
	/// group is sorted by ascending time, the same elapsed-seconds value that GetTime formats.
	/// </summary>
	private List<Transform> sortByCustom (ref List<Transform> tranforms)
	{
		List<Transform> list_1 = new List<Transform>();
		List<Transform> list_2 = new List<Transform>();
		List<Transform> tempList = new List<Transform>();
		for(int i = 0; i<tranforms.Count;i++)
		{
			if(tranforms[i].Find("GroupS/ButtonGet").gameObject.activeSelf)
				list_1.Add(tranforms[i]);
			else
				list_2.Add(tranforms[i]);
		}
		list_1.Sort((trans1,trans2)=>{
			long time1 = (trans1.GetComponent<GUIItem>().GameProperty as EnYuanSystemInfo).time;
			long time2 = (trans2.GetComponent<GUIItem>().GameProperty as EnYuanSystemInfo).time;
			return time1.CompareTo(time2);});
		list_2.Sort((trans1,trans2)=>
            {
                long time12 = (trans1.GetComponent<GUIItem>().GameProperty as EnYuanSystemInfo).time;
				long time22 = (trans2.GetComponent<GUIItem>().GameProperty as EnYuanSystemInfo).time;
				return time12.CompareTo(time22);
			});
		tempList.AddRange(list_1);
		tempList.AddRange(list_2);
		return tempList;
	}
	
	
	private void GetAward(GameObject obj)
	{
		// Only the most recently clicked button is kept, and UpdataData hides that one.
		clickButton = obj;
		// ButtonGet sits under GroupS inside the item, so its parent's parent carries the GUIItem.
		int messageId = (obj.transform.parent.parent.GetComponent<GUIItem>().GameProperty as EnYuanSystemInfo).messageId;
		
		Dictionary d = new Dictionary();
		d["type"] = EnYuanType.RECEIVE_MESSAGE_AWARD;
		d["data"] = messageId;
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("ENYUAN",d);

	}
	
	public void UpdataData()
	{
		SystemInfoControl.Instance.ShowInfo("领取成功");
		// Assumes GetAward ran first; otherwise clickButton is still null.
		clickButton.SetActive(false);
		uiGrid.GetComponent<UIGrid>().repositionNow = true;
	}
	
	/// <summary>
	/// time is read as elapsed seconds: 45 gives "45秒之前", 150 gives "2分钟之前", 7200 gives "2小时之前",
	/// 90000 gives "1天之前", and 0 or less gives "刚刚".
	/// </summary>
	private string GetTime(long time)
	{
		if(time/60==0 && time >0)return time + "秒之前";
		if(time/60>0 && time/3600==0)	return time/60+"分钟之前";
		if(time/3600>0 && time/(3600*24)==0)return time/3600 + "小时之前";
		if(time/(3600*24)>0)return time/(3600*24)+"天之前";
		
		return "刚刚";
	}
	
}
