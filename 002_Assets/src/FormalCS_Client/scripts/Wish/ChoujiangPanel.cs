/*
 * Runs a lottery panel with eight prize slots. OpenThePanel stores the free-draw count, the
 * per-draw cost and the prize pool, fills the winners list and binds each slot, and it must run
 * before any draw callback. The Free, OneTime and TenTime click handlers check the local free
 * count or yuanBao and then send a QIYU_CHOUJIANG notification; the server's answers come back
 * through FreeCallback, OneTimeCallback and TenTimeCallback. A single draw spins a highlight
 * around the ring that slows toward the winning slot and then pops up the prize, while a ten-draw
 * skips the ring and shows all prizes at once. ScreenlockControler locks input during the spin and
 * during the result tween.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using game.util;
using game.facade;

public class ChoujiangPanel : MonoBehaviour {
	/// <summary>
	/// Number of prize slots, named slot1..slot8; ring positions wrap from 8 back to 1.
	/// </summary>
	const int maxCount=8;
	
	public UITextList textList;
	
	public Transform FreeButton;
	
	public Transform OneTimeButton;
	
	public Transform TenTimeButton;
	
	/// <summary>
	/// A value of -1 means not yet set; OpenThePanel replaces these.
	/// </summary>
	private int OneTimeCost=-1;
	
	private int CurrentFreeTime=-1;
	
	private int MaxFreeTime=-1;
	
	/// <summary>
	/// Slot index 1..maxCount that is currently highlighted; each spin starts from here and leaves
	/// it on the target slot when it stops.
	/// </summary>
	private int CurrentGuangQuanPosition=-1;
	
	private int totalSteps=-1;//共有多少次
	
	private int MyIndex=-1;//第几次
	
	private const int TOTAL_TIME = 3;//总时间
	
	private float total_1=0;//记算出来的时间长度
	
	private List<ChouJiangItem> AwardPool;
	
	/// <summary>
	/// Callback run once when the ring stops, then cleared.
	/// </summary>
	private Action circleAction=null;
	
	public static ChoujiangPanel Instance=null;
	
	void Awake(){
		Instance=this;
	}
	
	public void OpenThePanel(ChouJiangOpenResponseInfo info)
	{
		if( info==null)
		{
			return;
		}
		
		transform.Find("PanelSlots").gameObject.SetActive(false);
		FreeButton.Find("Label").GetComponent<UILabel>().text = " ("+info.currentFreeTime.ToString()+"/"+info.MaxFreeTime.ToString()+")";
		CurrentFreeTime= info.currentFreeTime;
		MaxFreeTime = info.MaxFreeTime;
		OneTimeCost = info.OneTimeCost;
		
		SetButtonsStatus();
		
		OneTimeButton.Find("number").GetComponent<UILabel>().text = info.OneTimeCost.ToString();
		TenTimeButton.Find("number").GetComponent<UILabel>().text = (info.OneTimeCost*10).ToString();
		// Each winner adds a blank separator line (skipped while the list is still empty), a
		// yellow name line, and a line with the quality-colored item name times its count.
		for(int i=0;i<info.ChouJiangPersons.Count;i++){
			if(textList.textLabel.text!=string.Empty)
				{
					textList.Add(" ");
				}
			textList.Add("[FFFF00]"+info.ChouJiangPersons[i].name+"   获得[-]：");
			string name1=UITools.GetNameFromID(info.ChouJiangPersons[i].GoodsId);
			int quality1=UITools.GetQuailityFromID( info.ChouJiangPersons[i].GoodsId);
			textList.Add(UITools.DrawTheColorFromQuality(name1,quality1)+"x"+info.ChouJiangPersons[i].Number.ToString());
		}
		
		transform.Find("PanelSlots").gameObject.SetActive(true);
		AwardPool=info.ChouJiangItems;
		
		// Slots are matched by each item's PositionId rather than by list order, and items beyond
		// the eighth are ignored.
		for(int i=0;i<info.ChouJiangItems.Count && i<maxCount;i++)
		{
			Transform slot= transform.Find("PanelSlots/slot"+info.ChouJiangItems[i].PositionId);
			
			//点击物品的时候显示信息
			UIButtonMessage mess=slot.GetComponent<UIButtonMessage>();
			mess.target=this.gameObject;
			mess.functionName="ShowTips";
			Dictionary data=new Dictionary();
			data["data"]=info.ChouJiangItems[i];
			mess.data=data;
			slot.Find("guang").gameObject.SetActive(false);
			UITools.setSoltHelper(slot,slot.Find("name"),slot.Find("Sprite (MPXX0039)"),UITools.GetQuality1,slot.Find("Texture"),slot.Find("num"),info.ChouJiangItems[i].Number,info.ChouJiangItems[i].GoodsId,slot.Find("hunpo"));
		}
		
		CurrentGuangQuanPosition=1;
	}
	
	
	
	void SetButtonsStatus()
	{
		//设置free按钮
		FreeButton.Find("weiFaBu").gameObject.SetActive(CurrentFreeTime>0);
		FreeButton.Find("yiFaBu").gameObject.SetActive(CurrentFreeTime<=0);
		FreeButton.Find("Label").GetComponent<UILabel>().text = " ("+CurrentFreeTime+"/"+MaxFreeTime.ToString()+")";
		
		//设置单抽按钮
		OneTimeButton.Find("weiFaBu").gameObject.SetActive(OneTimeCost<=KindUtil.GetHeroInfo().yuanBao);
		OneTimeButton.Find("yiFaBu").gameObject.SetActive(OneTimeCost>KindUtil.GetHeroInfo().yuanBao);
		
		//设置十连抽按钮
		TenTimeButton.Find("weiFaBu").gameObject.SetActive((OneTimeCost*10)<=KindUtil.GetHeroInfo().yuanBao);
		TenTimeButton.Find("yiFaBu").gameObject.SetActive((OneTimeCost*10)>KindUtil.GetHeroInfo().yuanBao);
	}
	
	//显示tips
	void ShowTips (Dictionary data)
	{
		ChouJiangItem instance=(ChouJiangItem)data["data"];
		UITools.showTips(instance.GoodsId,instance.Number);
	}
	
	void HideResult()
	{
		transform.Find("PanelsResults").gameObject.SetActive(false);
	}
	
	//免费按钮抽奖请求
	public void FreeCallback(FreeChoujiangResponseInfo info){
		if(info.isSuccess){
				CurrentFreeTime= info.CurrentFreeTime;
				SetButtonsStatus();
				//显示三个抽奖回包中的某个
				List<ChouJiangItem> show=new List<ChouJiangItem>();
				show.Add(FindTheItem(info.PositionID));
				// The result popup is passed to the ring as its callback, so the prize appears
				// only after the highlight stops on PositionID.
				BeganTheRing(CurrentGuangQuanPosition,info.PositionID,()=>ShowTheResult(show));
				Debug.LogError("你得到的物品》》》"+info.PositionID);

		}
		else{
			//抽奖请求失败
			SystemInfoControl.Instance.ShowInfo("抽奖失败");
		}
	}
	
	void ShowGuangQuan(int position)
	{
		Debug.LogError("显示》》》>>>>"+position);
		for(int i=0;i<maxCount;i++)
		{
			if(i+1==position)
			{
				// The highlight is shown by enlarging the current slot to 1.3 and resetting every
				// other slot to normal size.
				transform.Find("PanelSlots/slot"+(i+1).ToString()).localScale=new Vector3(1.3f,1.3f,1);
			}
			else{
				transform.Find("PanelSlots/slot"+(i+1).ToString()).localScale=Vector3.one;
			}
		}
	}
	
	void ShowTheResult(List<ChouJiangItem> items) 
	{
		if(items==null || items.Count<=0)
		{
			return;
		}
		Transform parent = transform.Find("PanelsResults/jiangliSolts");
		transform.Find("PanelsResults").gameObject.SetActive(false);
		// Starts the results tiny so the TweenScale below grows them to 1.2 over one second.
		parent.localScale = new Vector3(0.05f,0.05f,0.05f);
		//每次把所有的控件干掉
		while(parent.childCount>0)
		{
			// DestroyImmediate is needed here: with Destroy the child would stay until frame end,
			// childCount would never drop and the loop would not end.
			DestroyImmediate(parent.GetChild(0).gameObject);
		}
		
		//对结果面板的起始坐标，左右间隔和上下间隔进行设定
		float x=-300;
		float y=60;
		float xspace=150;
		float yspace=150;
		if(items.Count==1)
		{
			GameObject slot = Instantiate(Resources.Load("UI/element/QianDaoAward")) as GameObject;
			Transform  t = slot.transform;
			t.parent = parent.transform;
			t.localPosition=Vector3.zero;
			t.localRotation=Quaternion.identity;
			t.localScale=Vector3.one;
			//点击的时候隐藏结果
			UIButtonMessage buttonMess=t.gameObject.AddComponent<UIButtonMessage>();
			buttonMess.functionName="HideResult";
			buttonMess.target=this.gameObject;
			UITools.setSoltHelper(t,t.Find("name"),t.Find("pinji"),UITools.GetQuality1,t.Find("Texture"),t.Find("Label"),items[0].Number,items[0].GoodsId,t.Find("hunpo"));
		}
		else
		{
			for(int i=0;i<items.Count;i++)
			{
				GameObject slot = Instantiate(Resources.Load("UI/element/QianDaoAward")) as GameObject;
				Transform  t = slot.transform;
				t.parent = parent.transform;
				// Lays out five items per row, 150 apart; for example i=7 is row 1, column 2, at
				// (-300+300, 60-150) = (0, -90).
				t.localPosition=new Vector3(x+(i%5)*xspace,y-(i/5)*yspace,0);
				t.localRotation=Quaternion.identity;
				t.localScale=Vector3.one;
				//点击的时候隐藏结果
				UIButtonMessage buttonMess=t.gameObject.AddComponent<UIButtonMessage>();
				buttonMess.functionName="HideResult";
				buttonMess.target=this.gameObject;
				UITools.setSoltHelper(t,t.Find("name"),t.Find("pinji"),UITools.GetQuality1,t.Find("Texture"),t.Find("Label"),items[i].Number,items[i].GoodsId,t.Find("hunpo"));
			}
		}
		
		transform.Find("PanelsResults").gameObject.SetActive(true);
		// Input stays locked until the pop-in tween finishes.
		ScreenlockControler.Instance.LockTheScreen();
		
		var tws =TweenScale.Begin(parent.gameObject,1,new Vector3(1.2f,1.2f,1));
		tws.onFinished+=delegate(UITweener tw) {
			ScreenlockControler.Instance.UnlockTheScreen();
		};
	}
	
	void BeganTheRing(int currentPostionID,int TargetPositionID,Action callBack)
	{
		ScreenlockControler.Instance.LockTheScreen();
		int[] ratarRandom=new int[]{1,2,3};
		System.Random random=new System.Random();
		// Adds one, two or three full laps before the target so the spin length varies.
		int cp=ratarRandom[random.Next(0,ratarRandom.Length)];
		int endPos=TargetPositionID;
		
		circleAction=callBack;
		
		MyIndex=0;
		
		total_1=0;
		// Counts forward steps from the current slot to the target, wrapping past 8; for example
		// current 6, target 3 and cp 2 give 16+3+8-6 = 21 steps.
		if(endPos>=CurrentGuangQuanPosition)
			totalSteps=cp*(maxCount)+endPos-CurrentGuangQuanPosition;
		else
			totalSteps=cp*(maxCount)+endPos+maxCount-CurrentGuangQuanPosition;
		
		// The sum telescopes to sqrt(totalSteps-1), for example sqrt(20) ≈ 4.47 for 21 steps, and
		// it scales the step delays in Circle.
		for(int i=1;i<totalSteps;i++)
		{
			total_1+=Mathf.Sqrt(i)-Mathf.Sqrt(i-1);
		}
		
		Circle();
	}
	
	void Circle()
	{
		ShowGuangQuan(CurrentGuangQuanPosition);
		// Stops once the step count is reached, which leaves the highlight on the target slot.
		if(MyIndex==totalSteps)
		{
			ScreenlockControler.Instance.UnlockTheScreen();
			if(circleAction!=null)
			{
				circleAction();
				circleAction=null;
			}
			return;
		}
		// Step k waits (sqrt(N-k)-sqrt(N-k-1))/total_1*3 seconds, which grows toward the end: for
		// N=21 the first step takes about 0.07 s and the last 1/4.47*3 ≈ 0.67 s, about 3.07 s in
		// all, so the highlight slows before stopping.
		float deltaTime=(Mathf.Sqrt(totalSteps-MyIndex)-Mathf.Sqrt(totalSteps-MyIndex-1))/total_1*TOTAL_TIME;//单位时间增加值
		
		// Each step schedules the next through DelayManager instead of looping, so the highlight
		// moves across frames.
		DelayManager.instance.delayToFunction(deltaTime,()=>
		{
			MyIndex++;
			CurrentGuangQuanPosition++;
			if(CurrentGuangQuanPosition>maxCount)
			{
				CurrentGuangQuanPosition=1;
			}
			Circle();
		});
		
	}
	
	//单抽按钮抽奖请求
	public void OneTimeCallback(OneChoujiangResponseInfo info)
	{
		if(	info.isSuccess)
		{
			// Unlike the free draw, no local count changes here; SetButtonsStatus rereads yuanBao
			// from the hero info.
			SetButtonsStatus();
			
			//显示三个抽奖回包中的某个
			List<ChouJiangItem> show=new List<ChouJiangItem>();
			show.Add(FindTheItem(info.PositionID));
			BeganTheRing(CurrentGuangQuanPosition,info.PositionID,()=>ShowTheResult(show));
		}
		else{
			//抽奖请求失败
			
			SystemInfoControl.Instance.ShowInfo("抽奖失败");
		}
	}
	
	ChouJiangItem FindTheItem(int posionID)
	{
		ChouJiangItem item=null;
		if(AwardPool!=null)
		{
			foreach(ChouJiangItem instance in AwardPool)
			{
				if(instance.PositionId==posionID)
				{
					item=instance;
					break;
				}
			}
		}
		return item;
	}
	
	//十连抽按钮抽奖请求
	public void TenTimeCallback(TenChoujiangResponseInfo info)
	{
		if(info.isSuccess)
		{
			SetButtonsStatus();
			// Items are looked up for each returned position, so a position repeated in the
			// response shows its prize more than once.
			List<ChouJiangItem> items=new List<ChouJiangItem>();
			for(int i=0;i<info.PositonIDs.Count;i++)
			{
				items.Add(FindTheItem(info.PositonIDs[i]));
			}
			// No ring animation here; all prizes appear at once in the grid layout.
			ShowTheResult(items);
		}
		else{
			//抽奖请求失败
			SystemInfoControl.Instance.ShowInfo("抽奖失败");
		}
		
	}
	
	//抽奖广播
	public void BrocastCallback(ChouJiangBrocast info ){
		
		for(int i=0;i<info.persons.Count;i++){
			if(textList.textLabel.text!=string.Empty)
			{
				textList.Add(" ");
			}
			textList.Add("[FFFF00]"+info.persons[i].name+"   获得[-]：");
			string name1=UITools.GetNameFromID(info.persons[i].GoodsId);
			int quality1=UITools.GetQuailityFromID( info.persons[i].GoodsId);
			textList.Add(UITools.DrawTheColorFromQuality(name1,quality1)+"x"+info.persons[i].Number.ToString());
		}
	}
	
	//--------------按钮点击事件-----------------
	//免费
	void Free()
	{
		// This check uses only local state; the server's answer still arrives through
		// FreeCallback.
		if(CurrentFreeTime<=0)
		{
			SystemInfoControl.Instance.ShowInfo("亲，你的免费次数已经用完啦");
			return;
		}
		
		//发抽奖请求
		Dictionary dic = new Dictionary ();
		dic ["type"] =QyChouJiangType.TYPE_FREE;
		
		Facade.GetInstance (GameFacade.NET_FACADE).SendNotification ("QIYU_CHOUJIANG", dic);
	}
	
	//单次抽奖
	void OneTime()
	{
		if(OneTimeCost> KindUtil.GetHeroInfo().yuanBao)
		{
			
			SystemInfoControl.Instance.ShowInfo("金币不足");
			return;
		}
		
		//发抽奖请求
		Dictionary dic = new Dictionary ();
		dic ["type"] =QyChouJiangType.TYPE_ONE;
		
		Facade.GetInstance (GameFacade.NET_FACADE).SendNotification ("QIYU_CHOUJIANG", dic);
	}
	
	//十连抽
	void TenTime()
	{
		// Uses the same ten-times cost rule that SetButtonsStatus applies to the ten-draw button.
		if(OneTimeCost*10> KindUtil.GetHeroInfo().yuanBao)
		{
			SystemInfoControl.Instance.ShowInfo("金币不足");
			return;
		}
		
		//发抽奖请求
		Dictionary dic = new Dictionary ();
		dic ["type"] =QyChouJiangType.TYPE_TEN;
		
		Facade.GetInstance (GameFacade.NET_FACADE).SendNotification ("QIYU_CHOUJIANG", dic);
	}
}
