/*
 * Drives the main game screen as a singleton MonoBehaviour, set in Awake, that works through a
 * fixed list of panels addressed by index. It toggles those panels, fills the player header and
 * resource bar from the hero info, and turns or hides badge markers from counts passed in and from
 * bag contents. Showing the UI runs map setup once, then after a short delay points the tutorial
 * at a widget picked by the current guide index. Most buttons send a PureMVC notification through
 * a named facade or ask GUIManage for a sub-screen, often after a level check. It also handles the
 * Android back key with an exit prompt, schedules daily local notifications through the Android
 * activity, and runs a one-second countdown for the Bubai panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using game.facade;
using game.model.proxy;
using com.game.common.config.configData;
using game.model.vo.HeroPlayer;
using System.Linq;

using System;
using game.facade.net;
using game.facade.data;
using System.Collections.Generic;

public class MainUICtroler : MonoBehaviour {
	
	/// <summary>
	/// Merged badge entries kept between FrushJiaoBiao calls; null until the first call, which
	/// adopts the passed list itself.
	/// </summary>
	[HideInInspector]
	public List<JiaobiaoFrushData> JiaoBIaoData;
	
	/// <summary>
	/// Update ignores the Android back key until this is set to true elsewhere.
	/// </summary>
	[HideInInspector]
	public static bool CanReciveTheMessageOfBack = false;
	
	/// <summary>
	/// Assigned in Awake, so it refers to the most recently awakened copy of this component.
	/// </summary>
	[HideInInspector]
	public static MainUICtroler instance;
	/// <summary>
	/// Addressed by fixed index throughout (0 header, 2, 3, 4, 6, 8, 9, 10, 11 and others); init
	/// does nothing unless the list holds exactly 12 entries, so reordering it breaks every lookup.
	/// </summary>
	[HideInInspector]
	public List<GameObject> panels = new  List< GameObject> ();
	[HideInInspector]
	public static int BegainTime;
	[HideInInspector]
	public static bool isCheck;
	[HideInInspector]
	public UILabel VersionLabel;
	
	/// <summary>
	/// Cleared the first time show(true) runs, so GuanQiaManager's TheMapInit is called at most
	/// once per instance unless something sets it back.
	/// </summary>
	[HideInInspector]
	public bool shouldCallTheMapInit = true;
	
	/// <summary>
	/// True until the first ShowBubai call; while true, InitData hides panels[11] and requests its
	/// data.
	/// </summary>
	[HideInInspector]
	public bool isShowBubai = true;
	
	/// <summary>
	/// Set by ShowQiYu(string) just before the QIYU_OPEN notification goes out.
	/// </summary>
	[HideInInspector]
	public string QiYuUIItemStr = string.Empty;
	
	internal int initGoodsVOId = -1;
	
	/// <summary>
	/// Marks that show(true) already ran its setup; show(false) clears it so the next show repeats
	/// the setup and guide check.
	/// </summary>
	private bool firstShow;
	/// <summary>
	/// Source text for sendCommand.
	/// </summary>
	[HideInInspector]
	public UIInput InputChat;
	private void Awake ()
	{
		//该脚本默认激活
		instance = this;
	}

	/// <summary>
	/// 显示/隐藏UI
	/// </summary>
	public void show (bool show)
	{
		// Hiding resets firstShow, so the following show(true) runs the full setup again.
		if(!show)
		{
			firstShow = false;
		}
		// Only panels whose state differs are touched, which avoids redundant SetActive calls.
		foreach (GameObject item in panels) {
			if (item.activeSelf != show) {
				item.SetActive (show);
			}
		}
		if(show)
		{
			
			// The loading overlay is raised for the setup below and lowered on both exit paths.
			Loading.Instance.isLoading(true);
			// A repeated show(true) with no hide in between returns here, skipping map init,
			// effects, the charge check and the guide check.
			if(firstShow)
			{
				Loading.Instance.isLoading(false);
				return;
			}
			
			firstShow = true;
			if(shouldCallTheMapInit)
			{
				shouldCallTheMapInit = false;
				GuanQiaManager.getSelf().TheMapInit();
			}
			
			// The null check covers only the effects call; TheMapInit above already dereferences
			// getSelf() when it runs.
			if(GuanQiaManager.getSelf()!=null)
			{
				GuanQiaManager.getSelf().CheckAndShowTeXiao();
			}
			
			// With charging shut down, panels[1] is hidden again right after the loop turned it
			// on.
			if(ResourceLoader.instance.ShutDownCharge&&panels.Count>1)
			{
				panels[1].SetActive(false);
			}
			Loading.Instance.isLoading(false);
				//引导检测
			StartCoroutine(delayCheckGuide(0.2f));
		}
	}
	
	/// <summary>
	/// Picks a tutorial target from GuideManager.NowIndex and hands it to showGuide2 or showGuide
	/// with a fixed arrow offset and a position taken from the screen size. For example, at 1280 px
	/// width the x term -Screen.width/2+0.12f*Screen.width gives -640+153.6 = -486.4.
	/// </summary>
	private System.Collections.IEnumerator delayCheckGuide(float waitTime)
	{
		Loading.Instance.isLoading(true);
		yield return new WaitForSeconds(waitTime);
		Loading.Instance.isLoading(false);
		Debug.LogError("FFFFFFFFFFFFFFFFFFFFFFFFf2   "+GuideManager.NowIndex);
		
		// This check stands alone; the chain below starts again at 23, and index 1 matches nothing
		// in it.
		if(GuideManager.NowIndex==1)
		{
			GuideManager.Instance.showGuide2(GuideManager.NowIndex,panels[9].transform.FindChild("Grid/Item/xiaoguankaUI_1").gameObject,new Vector2(236.0186f,29.20236f),new Vector3(-Screen.width/2+0.12f*Screen.width,Screen.height/2-200,0),true);
		}
		// Index 23 opens the menu, then waits 0.5 s before targeting packageUI inside panels[4],
		// so the menu panel is open when it is found.
		if(GuideManager.NowIndex==23)
		{
			MenuComponent.getSelf().Open();
			//打开主界面
			yield return new WaitForSeconds(0.5f);
			GuideManager.Instance.showGuide2(23,panels[4].transform.FindChild("Panel/packageUI").gameObject,new Vector2(-111.4216f,29.20236f),new Vector3(Screen.width/2-0.055f*Screen.width,-Screen.height*0.25f,0),true);
		}
		
		else if(GuideManager.NowIndex == 27)
		{
			GuideManager.Instance.showGuide2(GuideManager.NowIndex,panels[9].transform.FindChild("Grid/Item/xiaoguankaUI_1").gameObject,new Vector2(265.9183f,29.20236f),new Vector3(-Screen.width/2+0.12f*Screen.width,Screen.height/2-200,0),true);
		}
		else if(GuideManager.NowIndex == 35)
		{
			Debug.LogError(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> 进行 到这儿啦");
			// Cases 35 and 55/59 point at the current level object and show nothing while it is
			// null.
			if(GuanQiaManager.getSelf().CurLevelGameObject != null)
			{
				GuideManager.Instance.showGuide(35,GuanQiaManager.getSelf().CurLevelGameObject,new Vector2(150,0),Vector3.zero,false);
			}
		}
		else if(GuideManager.NowIndex == 37)
		{
			// The map is moved to level 3 before the lookup, so xiaoguankaUI_3 is the item in
			// view.
			GuanQiaManager.getSelf().MoveToLevel(3);
			GuideManager.Instance.showGuide2(GuideManager.NowIndex,panels[9].transform.FindChild("Grid/Item/xiaoguankaUI_3").gameObject,new Vector2(265.9183f,29.20236f),new Vector3(-Screen.width/2+0.12f*Screen.width,Screen.height/2-200,0),true);
		}
		else if(GuideManager.NowIndex == 5)
		{
			GuideManager.Instance.showGuide2(GuideManager.NowIndex,panels[3].gameObject,new Vector2(85,29.20236f),new Vector3(Screen.width/2-60,Screen.height/2-40,0),true);
		}
		else if(GuideManager.NowIndex == 9)
		{
			GuideManager.Instance.showGuide2(GuideManager.NowIndex,panels[2].transform.Find("Manoeuver").gameObject,new Vector2(-247.6532f,29.20236f),new Vector3(0.14f*Screen.width,Screen.height/2-40,0),true);
		}
		else if(GuideManager.NowIndex == 55&&GuideManager.Instance.secondShangZhenStatus==GuideManager.secondShangZhenEnum.Second)
		{
			GuideManager.Instance.showGuide2(GuideManager.NowIndex,panels[2].transform.Find("Manoeuver").gameObject,new Vector2(-247.6532f,29.20236f),new Vector3(0.14f*Screen.width,Screen.height/2-40,0),true);
		}
		else if(GuideManager.NowIndex == 59 &&GuideManager.Instance.secondShangZhenStatus==GuideManager.secondShangZhenEnum.Second)
		{
			if(GuanQiaManager.getSelf().CurLevelGameObject != null)
			{
				GuideManager.Instance.showGuide(59,GuanQiaManager.getSelf().CurLevelGameObject,new Vector2(150,0),Vector3.zero,false);
			}
		}
		else if(GuideManager.NowIndex == 55 &&GuideManager.Instance.secondShangZhenStatus==GuideManager.secondShangZhenEnum.First)
		{
			if(GuanQiaManager.getSelf().CurLevelGameObject != null)
			{
				GuideManager.Instance.showGuide(55,GuanQiaManager.getSelf().CurLevelGameObject,new Vector2(150,0),Vector3.zero,false);
			}
		}
		else if(GuideManager.NowIndex == 13)
		{
			GuideManager.Instance.showGuide2(GuideManager.NowIndex,panels[9].transform.FindChild("Grid/Item/xiaoguankaUI_1").gameObject,new Vector2(287.6637f,29.20236f),new Vector3(-Screen.width/2+0.12f*Screen.width,Screen.height/2-200,0),true);
		}
		else if(GuideManager.NowIndex == 18)
		{
			GuideManager.Instance.showGuide2(GuideManager.NowIndex,panels[2].transform.Find("diziListUI").gameObject,new Vector2(-242.2169f,29.20236f),new Vector3(0.22f*Screen.width,Screen.height/2-40,0),true);
		}
		else if(GuideManager.NowIndex == 50)
		{
			GuideManager.Instance.showGuide2(GuideManager.NowIndex,panels[9].transform.FindChild("Grid/Item/xiaoguankaUI_5").gameObject,new Vector2(-188.1451f,-23.51815f),new Vector3(-Screen.width/2+0.12f*Screen.width,Screen.height/2-200,0),true);
		}
		else if(GuideManager.NowIndex == 73)
		{
			GuideManager.Instance.showGuide2(GuideManager.NowIndex,panels[9].transform.FindChild("Grid/Item/xiaoguankaUI_3").gameObject,new Vector2(168.0646f,29.20236f),new Vector3(-Screen.width/2+0.12f*Screen.width,Screen.height/2-200,0),true);
		}else if(GuideManager.NowIndex == 101  &&  DataManager.GetGuild("101")==0)
		{
			GuideManager.Instance.showGuide2(GuideManager.NowIndex,panels[9].transform.FindChild("Grid/Item/xiaoguankaUI_6").gameObject,new Vector2(168.0646f,29.20236f),new Vector3(-Screen.width/2+0.12f*Screen.width,Screen.height/2-200,0),true);
		}
		else if(GuideManager.NowIndex == 114 &&  DataManager.GetGuild("114")==0)
		{
			GuideManager.Instance.showGuide2(GuideManager.NowIndex,panels[9].transform.FindChild("Grid/Item/xiaoguankaUI_7").gameObject,new Vector2(168.0646f,29.20236f),new Vector3(-Screen.width/2+0.12f*Screen.width,Screen.height/2-200,0),true);
		}
	}

	/// <summary>
	/// 初始化数据
	/// </summary>
	public void  InitData ()
	{
		// The Bubai request goes out only while isShowBubai is still true, that is, before the
		// first ShowBubai.
		if(isShowBubai)
		{
			panels[11].SetActive(false);
			GetbubaiData();
		}
		// The bag badge is computed 0.2 s after init through DelayManager, not inline.
		init ();
		DelayManager.instance.delayToFunction(0.2f,()=>{
			PackageJiaoBiao();
		});
	}
	
	/// <summary>
	/// 初始化 主UI界面的数据
	/// </summary>
	void init ()
	{
		game.model.vo.HeroPlayer.SchoolInfoVO info = KindUtil.GetHeroInfo ();
		if(info!=null)
		{
			if(panels.Count!=12)
			{
				return;
			}
			Debug.Log("初始化角色信息");
			
			Transform tiao = panels [0].transform;
			
			// Logging is all that happens here; the Find calls below still run on tiao.
			if (tiao == null) {
				Debug.LogError("我操了 找不到头部 ");
			}
			// The portrait is loaded from Resources at role/<headId>/<headId>_touxiang.
			tiao.Find ("show").GetComponent<UITexture>().mainTexture=Resources.Load("role/" +info.headId+ "/" + info.headId + "_touxiang")as Texture2D;
			tiao.Find ("show").localScale = new Vector3 (93, 93, 1);
			tiao.Find ("name1").GetComponent<UILabel>().text = info.campName;
			tiao.Find ("Level").GetComponent<UILabel>().text = info.campLv + "";
			int needExp = ZhangMenConfigData.getSelf ().getZhangMenData (info.campLv).needExp;
			tiao.Find ("Label1").GetComponent<UILabel>().text = (info.campWeiWang) + "/" + needExp;
			tiao.Find ("Label2").GetComponent<UILabel>().text = (info.yuanQi) + "/" + VipConfigData.getSelf ().getVipData (info.vipLvl).yuanqi;
			tiao.Find ("Label3").GetComponent<UILabel>().text = (info.tiLi) + "/" + VipConfigData.getSelf ().getVipData (info.vipLvl).tili;
			// The experience bar is not clamped, unlike the two bars below.
			tiao.Find ("exp").GetComponent<UISlider>().sliderValue = (float)info.campWeiWang/needExp;
			// Energy and stamina bars are clamped at 1: for example yuanQi 150 against a cap of
			// 100 gives 1.5, so the bar shows 1.
			tiao.Find ("yuanqi").GetComponent<UISlider>().sliderValue = (float)info.yuanQi/ VipConfigData.getSelf ().getVipData (info.vipLvl).yuanqi > 1f ? 1 : (float)info.yuanQi/ VipConfigData.getSelf ().getVipData (info.vipLvl).yuanqi;
			tiao.Find ("tili").GetComponent<UISlider>().sliderValue = (float)info.tiLi / VipConfigData.getSelf ().getVipData (info.vipLvl).tili > 1f ? 1 : (float)info.tiLi / VipConfigData.getSelf ().getVipData (info.vipLvl).tili;
			tiao.FindChild("ButtonVip/Label").GetComponent<UILabel>().text = "VIP" + info.vipLvl;
			UIButtonMessage vip = tiao.Find ("ButtonVip").GetComponent<UIButtonMessage>();
			vip.target = gameObject; 
			 
			Transform xinxi = panels [8].transform;
			xinxi.Find ("money").GetComponent<UILabel>().text = "银币：" + info.money;
			xinxi.Find ("yuanbao").GetComponent<UILabel>().text = "金币：" + info.yuanBao;
			xinxi.Find ("dizi").GetComponent<UILabel>().text = "队员：" + info.diZiList.Count;
			// Counts members with loc > 0 as deployed, shown against the diziNum limit for the
			// current level.
			int num = 0;
            foreach (KeyValuePair<int, HeroPlayerInfoVO> item in info.diZiList)
            {
                if (item.Value.loc > 0)
                {
                    num++;
                }
            }
			xinxi.Find ("chuzhan").GetComponent<UILabel>().text = "出战：" + num + "/" + ZhangMenConfigData.getSelf ().getZhangMenData (info.campLv).diziNum;
		}
	}
	
	/// <summary>
	/// show下 发命令
	/// </summary>
	void sendCommand (GameObject obj)
	{
		string str = InputChat.text;
		string[] command = str.Split(' ');
		// The result is never enumerated, so this filter has no effect.
		IEnumerable<string> cs= command.Cast<string>().Where(comman=>comman=="123123");
		if(command.Length==3)
		{
			game.util.Dictionary cType = new game.util.Dictionary();
			cType["type"] = command[1];
			cType["value"] = command[2];
			Debug.Log(command[0] + ":" + cType["type"] + ":" + cType["value"]);
			if(command[0]=="/send")
			{
				// "/send" and "/sendDC" go to the network facade as different debug notifications
				// carrying the same type/value dictionary.
				Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.SEND_DEBUG_C,cType);
			}
			else if(command[0]=="/sendDC")
			{
				Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.SEND_DEBUG_DC_C,cType);
			}
			
		}
	}

	void chat ()
	{
		GUIManage.Instance.RequestFirstUI ("ChatUI");
	}
	
	/// <summary>
	/// 显示充值
	/// </summary>
	public void showCZ ()
	{
		// When charging is shut down the top-up screen is never opened.
		if (ResourceLoader.instance.ShutDownCharge)
		{
			return;
		}
		Facade.GetInstance("VIP_FACADE").SendNotification("OPEN_CHONGZHI");
	}

	/// <summary>
	/// 显示 VIP
	/// </summary>
	public void showVip ()
	{
		Facade.GetInstance("VIP_FACADE").SendNotification("OPEN_VIP");
	}

	public void  ShowQiYu ()
	{
		Facade.GetInstance (GameFacade.NET_FACADE).SendNotification ("QIYU_OPEN");
	}
	
	/// <summary>
	/// Stores the requested sub-item before sending the same QIYU_OPEN notification as the overload
	/// without arguments.
	/// </summary>
	public void ShowQiYu(string showItem)
	{
		QiYuUIItemStr=showItem;
		ShowQiYu ();
	}
	
	public void ShowSetUpUI()
	{
		GUIManage.Instance.RequestFirstUI ("SetUpUI");
	}
	
	public void ShowLveDuo()
	{
		SchoolInfoVO schoolInfo=KindUtil.GetHeroInfo();
		// The minimum level is looked up under key 303; below it a message is shown and no request
		// is sent.
		if(schoolInfo.campLv<ClientSpecialLimintCenter.getSelf().getLevelLimit(303))
		{
			SystemInfoControl.Instance.ShowInfo("亲，等级小于"+ClientSpecialLimintCenter.getSelf().getLevelLimit(303)+"级，你不能进入掠夺");
			return ;
		}
		// The loading overlay is raised after the request; closing it is left to whatever handles
		// the reply.
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_GET_SUIPIAN");
		Loading.Instance.isLoading(true);
	}
	
	public void Showjingji()
	{
		// The hero info comes straight from the data facade proxy here, not from KindUtil.
		SchoolInfoVO info = (SchoolInfoVO)((Facade)DataFacade.GetInstance()).RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
		// Gated by the level limit under key 302, the same check CanJingJi performs.
		if(info.campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(302))
		{
			SystemInfoControl.Instance.ShowInfo("队伍等级需"+ClientSpecialLimintCenter.getSelf().getLevelLimit(302)+"级开启");
			return;
		}
		
		Loading.Instance.isLoading(true);
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("GET_LUNJIAN_INFO_C");
	}
	
	/// <summary>
	/// 判断是否可以进行竞技
	/// </summary>
	/// <returns>是否可以进行竞技</returns>
	public bool CanJingJi()
	{
		SchoolInfoVO info = (SchoolInfoVO)((Facade)DataFacade.GetInstance()).RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
		if(info.campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(302))
		{
			SystemInfoControl.Instance.ShowInfo("队伍等级需"+ClientSpecialLimintCenter.getSelf().getLevelLimit(302)+"级开启");
			return false;
		}
		return true;
	}
	
	public void ShowZhuShou()
	{
		// When the controller does not exist yet the UI is requested first, and instance is then
		// used right away, so the request must create it synchronously.
		if(ZhuShouController.instance==null)
		{
			GUIManage.Instance.RequestFirstUI3("ZhushouUI",null,Vector3.zero,null,true,false,false);
		}
		ZhuShouController.instance.ShowMeiRiRenWu();
	}
	
	public void ShowZhaoXian()
	{
		if(ZhaoXianControl.instance == null)
		{
			GUIManage.Instance.RequestFirstUI3("ZhaoXIanUI",null,Vector3.zero,null,true,false,false);
		}
		ZhaoXianControl.instance.StartZhaoXianBangDanUI();
	}
	
	
	/// <summary>
	/// 显示神秘商店
	/// </summary>
	public void ShowStoreUI(string showItem,bool hideMain,bool clearNowShowUI,bool hideNowShowUI)
	{
		if(StoreControl.Instance == null)
		{
			GUIManage.Instance.RequestFirstUI3("StoreUI",null,Vector3.zero,showItem,hideMain,clearNowShowUI,hideNowShowUI);
			return;
		}
		
		StoreControl.Instance.gameObject.SetActive(true);
		if(!string.IsNullOrEmpty(showItem))
		{
			// DontRequireReceiver keeps SendMessage from logging an error when no component
			// defines the method.
			StoreControl.Instance.SendMessage("InitAndData",showItem,SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			StoreControl.Instance.SendMessage("InitData",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// 开服礼包
	/// </summary>
	public void ShowKaiFuLiBao()
	{
		SchoolInfoVO info = (SchoolInfoVO)((Facade)DataFacade.GetInstance()).RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
		// Gated by the level limit under key 308.
		if(info.campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(308))
		{
			SystemInfoControl.Instance.ShowInfo("队伍等级需"+ClientSpecialLimintCenter.getSelf().getLevelLimit(308)+"级开启");
			return;
		}
		Loading.Instance.isLoading(true);
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("GET_KAIFULIBAODATA");
	}
	
	/// <summary>
	/// 目标
	/// </summary>
	public void ShowMuBiao()
	{
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("GET_MUBIAODATA");
		Loading.Instance.isLoading(true);
	}
	
	/// <summary>
	/// 打开背包界面
	/// </summary>
	/// <param name="wupinId">指定的物品Id，小于0则表示不指定物品</param>
	public void ShowPackage(int wupinId)
	{
		if(wupinId < 0)
		{
			GUIManage.Instance.RequestFirstUI3("packageUI",null,Vector3.zero,null,true,false,true);
		}
		else 
		{
			GUIManage.Instance.RequestFirstUI3("packageUI",null,Vector3.zero,wupinId,true,false,true);
		}
	}
	
	/// <summary>
	/// Clears loading and the screen lock, then either plays the intro CG once or goes straight to
	/// the login server list.
	/// </summary>
	public void ShowCG(game.util.ArryList<com.game.common.game.model.vo.system.ServerList> al)
	{
		Loading.Instance.isLoading(false);
		ScreenlockControler.Instance.UnlockTheScreen();
		Debug.LogError("ShowCG 服务器列表,全屏解锁 <<<<<<<<<<<<<<<<");
		
		// CGPlayed is marked before playback starts, so later calls go straight to the server list
		// even if playback never finishes.
		if(string.IsNullOrEmpty (DataManager.CGPlayed))
		{
			DataManager.CGPlayed="True";
			if(CGCtroler.instance==null)
			{
				// CGCtroler.instance is read right after Instantiate, so the prefab must set it
				// while being created.
				GameObject.Instantiate(Resources.Load("CGPrefab"));
			}
			// The server list is shown only from the finish callback, after the login music
			// starts.
			CGCtroler.instance.onFinish=()=>{
				MusicManger.getSelf().playMusic("scene/denglu");
				GameObject.FindWithTag("Login").GetComponent<LoginAboutControl>().ChangeToServerList(al);
			};
			CGCtroler.instance.PlayCG();
			
		}else{
			GameObject.FindWithTag("Login").GetComponent<LoginAboutControl>().ChangeToServerList(al);
		}
	}
	
	
	/// <summary>
	/// Locks the screen for 0.5 s, unlocks it, waits 0.1 s, then plays CG.mov full screen, which
	/// any touch cancels.
	/// </summary>
	private IEnumerator iphonePlayCGIEnumer()
	{
		Debug.LogError("调用设备视频播放器，播放CG <<<<<<<<<<<<<<<<");
		ScreenlockControler.Instance.LockTheScreen();
		yield return new WaitForSeconds(0.5f);
		ScreenlockControler.Instance.UnlockTheScreen();
		yield return new WaitForSeconds(0.1f);
		Handheld.PlayFullScreenMovie("CG.mov", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);
	}
	
	/// <summary>
	/// 初始化本地通知
	/// </summary>
	public void NotificationInit()
	{
		// The flag is set after the first refresh, so OnApplicationFocus refreshes only once this
		// has run.
		RefreshNoti();
		isInitializeConfig=true;
		
	}
	
	private bool isInitializeConfig = false;
	
	void OnApplicationFocus()
	{
		if(isInitializeConfig)
		{
			RefreshNoti();
		}
	}
	
	/// <summary>
	/// Schedules only configs with cycle 1, parsing time as "hour:minute" and using the config id
	/// as the notification key; an empty dictionary schedules nothing.
	/// </summary>
	private void RefreshNoti()
	{
		Dictionary<int,NotificationConfig> dictionary = NotificationConfigData.getSelf ().getNotificationConfigDic();
		if(dictionary.Count > 0)
		{
			foreach(NotificationConfig nc in dictionary.Values)
			{
				if(nc.cycle == 1)
				{
					string[] timeStr = nc.time.Split(':');
					int hour=int.Parse(timeStr[0]);
					int minute=int.Parse(timeStr[1]);
					PushNoti("游戏提醒",nc.desc,nc.id.ToString(),hour,minute);
				}
			}
		}
	}
	
	/// <summary>
	/// Converts a daily hour:minute into seconds from now and passes it to the Android activity's
	/// PushNoti. For example at 18:45 a target of 20:30 gives h=2, m=-15, so 7200-900 = 6300 s.
	/// </summary>
	public void  PushNoti(string title,string contex,string key,int hour,int minute)
	{
	  using (AndroidJavaClass androidClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
	  {
		using (AndroidJavaObject objActivity = androidClass.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			DateTime dt=DateTime.Now;
			int h=0;
			int m=0;
			if(hour > dt.Hour)
			{
				h = hour - dt.Hour;
				m = minute - dt.Minute;
			}
			else if(hour == dt.Hour)
			{
				m =minute - dt.Minute;
				if(m < 0)
				{
					h = 24;
				}
			}
			else
			{
				// An earlier hour wraps to tomorrow: 8:30 at 10:00 gives h=22, m=30, so 81000 s.
				h = hour + 24 - dt.Hour;
				m = minute - dt.Minute;
			}
			Debug.Log(""+h+" "+m);
			objActivity.Call("PushNoti",title,contex,(h*60*60+m*60).ToString(),key);
		 }
	   }
	}
	
	/// <summary>
	/// 刷新角标
	/// </summary>
	/// <param name="frushDatas">Frush datas.</param>
	public void FrushJiaoBiao(List<JiaobiaoFrushData> frushDatas)
	{
        // New data replaces matching ids in place; entries whose id is not already present are not
        // added after the first call.
        if (JiaoBIaoData == null)
        {
            JiaoBIaoData = frushDatas;            
        }
        else
        {
            for (int i = 0; i < frushDatas.Count; i++)
            {
                for (int j = 0; j < JiaoBIaoData.Count; j++)
                {
                    if (frushDatas[i].id == JiaoBIaoData[j].id)
                    {
                        JiaoBIaoData[j] = frushDatas[i];
                        break;
                    }
                }
            }
        }

		// Totals and the flag are rebuilt from the whole merged list each time, not only from the
		// new entries.
		float qi = 0;
		float jiulou = 0;
		float enyuan = 0;
		
		bool FushouStatus=false;
		
		for (int i = 0; i < JiaoBIaoData.Count; i++)
		{
			switch(JiaoBIaoData[i].id)
			{
				// 1001 and 1002 add to the ZhushouUI count; together with 1003 and 5001, a
				// positive value also sets FushouStatus.
				case 1001:
				case 1002:
					if(JiaoBIaoData[i].Numbers>0)
					{
						jiulou+=JiaoBIaoData[i].Numbers;
						FushouStatus=true;
					}
					break;
				case 1003:
					if(JiaoBIaoData[i].Numbers>0)
					{
						panels [4].transform.Find ("Panel/enyuanUI/tishi").gameObject.SetActive(true);
						panels[4].transform.Find("Panel/enyuanUI/tishiLabel").gameObject.SetActive(true);
						UITools.SetUILabel(panels[4].transform.Find("Panel/enyuanUI/tishiLabel"),JiaoBIaoData[i].Numbers.ToString());
						FushouStatus=true;
					}
					else
					{
						panels [4].transform.Find ("Panel/enyuanUI/tishi").gameObject.SetActive(false);
						panels[4].transform.Find("Panel/enyuanUI/tishiLabel").gameObject.SetActive(false);
					}
					break;
				// 2001 through 2005 add to the Qiyu count on panels[2]; 3001/3002 only toggle a
				// dot on panels[3].
				case 2001:
				case 2002:
				case 2003:
				case 2004:
					qi+=JiaoBIaoData[i].Numbers;
					break;
				case 2005:
					qi+=JiaoBIaoData[i].Numbers;
					break;
				case 3001:
				case 3002:
					enyuan+=JiaoBIaoData[i].Numbers;
					break;
				case 5001:
					if(JiaoBIaoData[i].Numbers>0)
					{
						panels [4].transform.Find ("Panel/lujianUI/Sprite").gameObject.SetActive(true);
						FushouStatus=true;
					}
					else
					{
						panels [4].transform.Find ("Panel/lujianUI/Sprite").gameObject.SetActive(false);
					}
					break;
				case 6000:
					if(JiaoBIaoData[i].Numbers > 0)
					{
						panels[10].transform.Find("Sprite").gameObject.SetActive(true);
					}
					else
					{
						panels[10].transform.Find("Sprite").gameObject.SetActive(false);
					}
					break;
				case 7000:
					if(JiaoBIaoData[i].Numbers > 0)
					{
						panels[6].transform.Find("Sprite").gameObject.SetActive(true);
					}
					else
					{
						panels[6].transform.Find("Sprite").gameObject.SetActive(false);
					}
					break;
			}
		}
			//更新 奇遇的显示数字
		if (qi >0)
		{
			panels [2].transform.Find ("QiyuUI/bg").gameObject.SetActive(true);
			panels[2].transform.Find("QiyuUI/Label").gameObject.SetActive(true);
			UITools.SetUILabel(panels [2].transform.Find("QiyuUI/Label"),qi.ToString());
		}
		else
		{
			panels [2].transform.Find ("QiyuUI/bg").gameObject.SetActive(false);
			panels[2].transform.Find("QiyuUI/Label").gameObject.SetActive(false);
		}
			//更新 恩怨的显示数字
		if (enyuan > 0)
		{
			panels [3].transform.Find ("Sprite").gameObject.SetActive(true);
		}
		else
		{
			panels [3].transform.Find ("Sprite").gameObject.SetActive(false);
		}
		
		if(jiulou >0)
		{
			panels[4].transform.Find("Panel/ZhushouUI/tishi").gameObject.SetActive(true);
			panels[4].transform.Find("Panel/ZhushouUI/tishiLabel").gameObject.SetActive(true);
			UITools.SetUILabel(panels[4].transform.Find("Panel/ZhushouUI/tishiLabel"),jiulou.ToString());
		}
		else
		{
			panels[4].transform.Find ("Panel/ZhushouUI/tishi").gameObject.SetActive(false);
			panels[4].transform.Find("Panel/ZhushouUI/tishiLabel").gameObject.SetActive(false);
		}
		
		// The dot on panels[4]'s close button shows only while its Panel is collapsed, so the hint
		// stays visible when the menu is hidden.
		if(FushouStatus && !panels[4].transform.Find ("Panel").gameObject.activeSelf)
		{
			panels[4].transform.Find ("ButtonClose/Sprite").gameObject.SetActive(true);
		}
		else
		{
			panels[4].transform.Find ("ButtonClose/Sprite").gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// 背包角标判断
	/// </summary>
	public bool PackageJiaoBiao()
	{
		int zgjnt= KindUtil.GetBagGoodsNum(14200001);
		int zgjzt= KindUtil.GetBagGoodsNum(14300002);
		int zgjdt= KindUtil.GetBagGoodsNum(14400003);
		int sp=KindUtil.GetBagGoodsNum(24400001);
		int	st=KindUtil.GetBagGoodsNum(24400002);
		int shy=KindUtil.GetBagGoodsNum(11000005);
		int shr=KindUtil.GetBagGoodsNum(11000006);
		int nbs=KindUtil.GetBagGoodsNum(11000007);
		int js=KindUtil.GetBagGoodsNum(11000008);
		int js1=KindUtil.GetBagGoodsNum(11000009);
		int js2=KindUtil.GetBagGoodsNum(11000010);
		
		bool statue=false;
		// Each id has its own threshold: 5, 10, 15, 15 and 30 respectively.
		if(zgjnt>=5 || zgjzt>=10 || zgjdt>=15 || sp>=15 || st>=30)
		{
			statue=true;
		}
		
		// The next three checks need both items of a pair present, at least one of each.
		if (shy > 0 && js > 0) {
			statue = true;
		}
		
		if(shr>0 && js1>0)
		{
			statue=true;
		}
		
		if(nbs >0 &&js2>0)
		{
			statue=true;
		}
		
		////成长包的角标提示处理
		if (KindUtil.GetHeroInfo () != null) {
			//无论拥有多少个成长包 都只给出一个红点提示
			foreach (game.model.vo.goods.GoodsVO item in KindUtil.GetHeroInfo().goodsList.Values) {
				GoodsData data = GoodsConfigData.getSelf().getGoodsData(item.id);
				if(data.classPath=="item.GrowBag")
				{
					statue=true;
					break;
				}
			}
		}
		if (statue) {
			panels [4].transform.Find ("Panel/packageUI/Sprite").gameObject.SetActive (true);
			// This path only turns the close-button dot on and never clears it; FrushJiaoBiao's
			// own check also sets it.
			if(!panels[4].transform.Find ("Panel").gameObject.activeSelf)
			{
			   panels[4].transform.Find ("ButtonClose/Sprite").gameObject.SetActive(true);
			}
		} else {
			panels [4].transform.Find ("Panel/packageUI/Sprite").gameObject.SetActive (false);
		}
		return statue;
	}
	
	
	/// <summary>
	/// 根据当前的头像id在弟子列表中找到对应的详细信息。
	/// </summary>
	/// <returns>The dizi by head identifier.</returns>
	public HeroPlayerInfoVO getDiziByHeadId()
	{
		string headId=KindUtil.GetHeroInfo().headId;
		//遍历配置表 找到对应的弟子ID 根据弟子ID来手动获取。
		foreach (DiZiData item in DiZiCofigData.getSelf().dataDic.Values)
		{
			if(item.showId==headId)
			{
				if(KindUtil.GetHeroInfo().diZiList.ContainsKey(item.id))
				{
					return KindUtil.GetHeroInfo().diZiList[item.id];
				}
				return null;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// 布拜系统的数据获取
	/// </summary>
	private void GetbubaiData()
	{
		game.util.Dictionary infoDic=new game.util.Dictionary();
		infoDic["type"] = QyBuBaiType.GetData;
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_BUBAI",infoDic);
	}
	
	/// <summary>
	/// 显示布拜界面
	/// </summary>
	/// <param name="data">Data.</param>
	public void ShowBubai(game.util.Dictionary data)
	{
		// The first call shows panels[11] and clears isShowBubai, so InitData stops hiding it and
		// stops re-requesting.
		if(isShowBubai)
		{
			panels[11].SetActive(true);
			isShowBubai=false;
		}
		
		// Expects the keys id, isOpen and time, with int, bool and int values; a missing key or
		// other type throws on the cast.
		int id = (int)data["id"];
		bool isOpen = (bool)data ["isOpen"];
		time = (int)data ["time"];
		GuaiWuData gw =	GuaiWuConfigData.getSelf().getGuaiWuData(id);
		UITools.SetUITexture(panels[11].transform.Find("show"),"role/" + gw.showId + "/" + gw.showId + "_touxiang");
		if(isOpen)
		{
			panels[11].transform.Find("tiao").GetComponent<UISprite>().spriteName = "bubai2";
		}else
		{
			panels[11].transform.Find("tiao").GetComponent<UISprite>().spriteName = "bubai1";
		}
		// Any running countdown is cancelled first so only one repeating updateTime exists; a time
		// of 0 or less starts none.
		CancelInvoke("updateTime");
		if(time > 0)
		{
			InvokeRepeating("updateTime",0,1);
		}
	}
	/// <summary>
	/// Remaining Bubai seconds, decremented by updateTime.
	/// </summary>
	private int time = 0;
	
	/// <summary>
	/// 更新布拜系统timer
	/// </summary>
	private void updateTime()
	{
		if(time >=0)
		{
			UITools.SetUILabel(panels[11].transform.Find("time"),getTime(time));
			time --;
		}else
		{
			this.GetbubaiData();
			CancelInvoke("updateTime");
		}
	}
	
	/// <summary>
	/// Formats seconds as zero-padded hh:mm:ss; for example 3725 gives s=5, m=62, h=1, then m=2, so
	/// "01:02:05".
	/// </summary>
	private string getTime(long t)
	{
		long s = t%60;
		long m = t/60;
		long h = m/60;
		m = m%60;
		return (h<10?"0"+h:h.ToString())+":"+(m<10?"0"+m:m.ToString())+":"+(s <10?"0"+s:s.ToString());
	}
	
	private void ShowQyBuBai()
	{
		this.ShowQiYu("BuBaiShenHuaUI");
	}
	
	public void ShowMessage(string msg)
	{
		Debug.LogError("功能回调 ");
		SystemInfoControl.Instance.ShowInfo(msg);
	}
	
	void Update()
	{
		// Escape is how the Android back key reaches Unity, so this only acts on Android.
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Debug.LogError("我接受到啦，一次返回键的按键");
				if(CanReciveTheMessageOfBack)
				{
					// Casting to long truncates both times, so a press counts only when the whole
					// seconds differ by 2 or more: with Cachedtime 10, a press at 11.9 is ignored
					// and one at 12.0 passes.
					if(((long)Time.realtimeSinceStartup- Cachedtime)>1)
					{
						// Presses alternate: the first opens the exit prompt, the next accepted
						// one closes it.
						if(ExitTipsIsShowing)
						{
							Close();
						}
						else
						{
							showExitTips();
						}
						Cachedtime=(long)Time.realtimeSinceStartup;
						
					}
				}
			}
		}
	}

	/// <summary>
	/// Truncated startup time of the last accepted back press.
	/// </summary>
	long Cachedtime;
	bool ExitTipsIsShowing=false;
	/// <summary>
	/// Guide target removed while the exit prompt is open, restored by Close.
	/// </summary>
	GameObject cachedGuideGameObject;
	/// <summary>
	/// The exit prompt instance; Close reads it, so it must already be set by showExitTips.
	/// </summary>
	Transform item;
	void showExitTips()
	{
		if(!ExitTipsIsShowing)
		{
			// The active guide target is stashed and cleared so it does not take input while the
			// prompt is up.
			if(UICamera.CurrentGuidGameObject!=null)
			{
				cachedGuideGameObject=UICamera.CurrentGuidGameObject;
				UICamera.CurrentGuidGameObject=null;
			}
			
			
			item = ((GameObject)Instantiate(Resources.Load("UI/Tips/xiaoguankaTips"))).transform;
			item.GetComponent<BoxCollider>().enabled = true;
			item.parent =  GUIManage.Instance.transform;
			// Placed at z -760 under GUIManage so it sits in front of the other UI.
			item.localPosition = new Vector3(0, 0, -760);
			item.localRotation = Quaternion.identity;
			item.localScale = Vector3.one;
			
			item.GetComponent<BoxCollider>().enabled = true;
			item.Find ("Sprite").gameObject.SetActive(true);
			item.Find("Sprite").GetComponent<UISprite>().alpha=0.5f;
			string text = "确定退出游戏吗";
			item.Find("Label1").GetComponent<UILabel>().text = text;
			item.Find ("Label1").localScale = new Vector3(36,36,1);
			// Close and Cancel both call Close on this object; only Confirm calls exitGame.
			UIButtonMessage close = item.Find ("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
			close.target = gameObject;
			close.functionName = "Close";
			UIButtonMessage cancel = item.Find ("ButtonCancel").gameObject.AddComponent<UIButtonMessage>();
			cancel.target = gameObject;
			cancel.functionName = "Close";
			UIButtonMessage cofirm = item.Find ("ButtonConfirm").gameObject.AddComponent<UIButtonMessage>();
			cofirm.gameObject.AddComponent<UIButtonLock>();
			cofirm.target = gameObject;
			cofirm.functionName = "exitGame";
			ExitTipsIsShowing=true;

		}
	}
	
	private void Close()
	{
		if(item.gameObject!=null)
		{
			// DestroyImmediate removes the prompt during this frame, so a back press in the same
			// frame cannot find it again.
			DestroyImmediate(item.gameObject);
			if(ExitTipsIsShowing)
			{
				ExitTipsIsShowing=false;
			}
		}
		
		if(cachedGuideGameObject!=null)
		{
			UICamera.CurrentGuidGameObject=cachedGuideGameObject;
			cachedGuideGameObject=null;
			
		}
		
	}
	
	private void exitGame()
	{
		Close();
		// On Android with the YIJIE platform the activity is sent to the background instead of the
		// app quitting.
		if(Application.platform == RuntimePlatform.Android && PlatformSelector.Instance.type==PlatformSelector.platformTypes.YIJIE)
		{
			using (AndroidJavaClass androidClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject objActivity = androidClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					objActivity.Call("backToTheBackGroud");
				}
			}
		}
		else
		{
			 Application.Quit();
		}
	}
	
	
	/// <summary>
	/// This and the next two methods act only on Android with the YIJIE platform and call a method
	/// on the current activity; elsewhere they do nothing.
	/// </summary>
	public void ReleaseTheWakeLock()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if(PlatformSelector.Instance.type==PlatformSelector.platformTypes.YIJIE)
	  		{
				using (AndroidJavaClass androidClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using (AndroidJavaObject objActivity = androidClass.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						objActivity.Call("ReleaseTheAwakeLock");
					}
				}
			}
		}
	}
	
	public void AcquireTheWakeLock()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if(PlatformSelector.Instance.type==PlatformSelector.platformTypes.YIJIE)
	  		{
				using (AndroidJavaClass androidClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using (AndroidJavaObject objActivity = androidClass.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						objActivity.Call("acquireTheAwakeLock");
					}
				}
			}
		}
	}
	
	public void tipsToast(string context)
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if(PlatformSelector.Instance.type==PlatformSelector.platformTypes.YIJIE)
	  		{
				using (AndroidJavaClass androidClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using (AndroidJavaObject objActivity = androidClass.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						// The context argument is not forwarded; showToast is called without
						// arguments.
						objActivity.Call("showToast");
					}
				}
			}
		}
	}

}
