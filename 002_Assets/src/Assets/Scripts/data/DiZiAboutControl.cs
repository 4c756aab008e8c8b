/*
 * Drives a Unity screen that shows one disciple at a time from a scrollable strip of portraits and
 * forwards the chosen disciple to whichever detail sub-panel is open. InitData or InitAndData
 * builds the strip through InitForHeroList, which sorts the heroes, clones a template portrait for
 * each one, scrolls to the requested one and calls ChangeRole. Tapping a portrait calls
 * ChangeDiZi, which reads the hero key back out of the clone's name and calls ChangeRole again.
 * ChangeRole fills the header labels and passes the hero on to the first active sub-panel. On
 * leaving, ChangeUI uses isOther and static flags on other classes to decide which screen comes
 * back.
 */
using System;
using System.Collections.Generic;
using game.model.vo.HeroPlayer;
using game.facade.data;
using game.model.proxy;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using game.facade;

public class DiZiAboutControl: GUIControl
{
	public GameObject tipsObj;
	public GameObject infoPanel;
	public GameObject yuanfen;
	public GameObject qianghua;
	public GameObject xiulian;
	
	/// <summary>
	/// The disciple now on display, set only by ChangeRole and read by the Show methods, Tab, the
	/// refresh methods and UpdateZhenQi; it is null until InitForHeroList has run.
	/// </summary>
	HeroPlayerInfoVO currentHero;
	/// <summary>
	/// Portrait clones from the last InitForHeroList, in the same order as heros; both lists are
	/// cleared on each rebuild.
	/// </summary>
	List<GameObject> diziObj = new List<GameObject>();
	List<HeroPlayerInfoVO> heros = new List<HeroPlayerInfoVO>();

	GameObject nowSelect;
	
	/// <summary>
	/// True when the strip shows another player's disciples from otherList: ChangeDiZi then looks
	/// heroes up there, and ChangeUI takes the branch that returns to the lujianUI screen.
	/// </summary>
	public bool isOther=false;
	Dictionary<int,HeroPlayerInfoVO> otherList;

	public  HeroPlayerInfoVO CurrentDiZiInfo
	{
		get{
				return currentHero;
		}	
	}
	
	/// <summary>
	/// Set by InitData and InitAndData, so Instance stays null until one of them has run.
	/// </summary>
	private static DiZiAboutControl dzc;
	public static DiZiAboutControl Instance
	{
		get{return dzc;}	
	}
	/// <summary>
	/// Opens on the player's own list with showId 0, which InitForHeroList reads as the first hero
	/// in sorted order.
	/// </summary>
	protected override void InitData()
	{
		Loading.Instance.isLoading(true);
		dzc = this;
		Debug.LogError ("no data show info~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
		InitForHeroList(KindUtil.GetHeroInfo().diZiList, 0);
		ShowDiziInfo();	
		Loading.Instance.isLoading(false);
		if (GuideManager.NowIndex == 22) {
			GuideManager.Instance.showGuide (GuideManager.NowIndex, this.transform.Find("diziIntroduceUI").gameObject, new Vector2(168.0646f,29.20236f),new Vector3(-63f,-4f,0));
			}
	}
	/// <summary>
	/// otherList wins over the other keys: when it is present, showId and showUI are ignored.
	/// showUI is honoured only when boxed as int, and only 0 to 3 open a tab; any other int or type
	/// opens nothing beyond the strip.
	/// </summary>
	public  void InitAndData(game.util.Dictionary data)
	{
				dzc = this;
		Debug.LogError (" have data show info~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
		if(data.ContainsKey("otherList"))
		{
			isOther=true;
			transform.GetComponent<GUILevel>().level = GUILevel.SelectGUILevel.Three;
			otherList= data["otherList"] as Dictionary<int,HeroPlayerInfoVO>;
			InitForHeroList(otherList, 0);
			ShowDiziInfo();	
		}
		else{

		if(data.ContainsKey("showId"))
		{
			InitForHeroList(KindUtil.GetHeroInfo().diZiList, Convert.ToInt32(data["showId"]));
		}
		else{
			InitForHeroList(KindUtil.GetHeroInfo().diZiList, 0);
			}
		if(data.ContainsKey("showUI"))
		{
			if(data["showUI"] is int)
			{
				switch((int)data["showUI"])
				{
				case 0:
					ShowDiziInfo();
					break;
				case 1:
					ShowDiziYuanfen();
					break;
				case 2:
					ShowDiziJingmeiqianghua();
					break;
				case 3:
					ShowDiziXiuLian();
					break;
				}
			}
		}
		else
		{
				ShowDiziInfo();
			}
		}

	}

/// <summary>
/// Heroes are grouped by loc: loc above 0 first, loc -2 next, every other value last, each group by
/// config quality, highest first. Example: A loc 2 quality 3, B loc 0 quality 5, C loc -2 quality 1
/// gives A, C, B. List.Sort is unstable, so equal qualities have no fixed order, and a showId
/// missing from the config throws.
/// </summary>
void InitForHeroList(Dictionary<int,HeroPlayerInfoVO> data,int showId)
{
	int nowIndex  = 0;
	var obj=this.gameObject;
		var u = obj.transform.Find("SelectCharacter/UIGrid");
		u.gameObject.AddComponent<UICenterOnChild>();
		diziObj.Clear();
		heros.Clear();
		
		List<HeroPlayerInfoVO> zx= new List<HeroPlayerInfoVO>();
		List<HeroPlayerInfoVO> qx= new List<HeroPlayerInfoVO>();
		List<HeroPlayerInfoVO> wx= new List<HeroPlayerInfoVO>();
		foreach (var item in data)
		{
			if(item.Value.loc>0)
			{
				zx.Add(item.Value);
			}
			else if(item.Value.loc==-2)
			{
				qx.Add(item.Value);
			}
			else
			{
				wx.Add(item.Value);
			}
		}
		zx.Sort((hero1, hero2) =>
		{
			var bc	 = DiZiCofigData.getSelf().dataDic[hero1.showId];
			var bi	 = DiZiCofigData.getSelf().dataDic[hero2.showId];
			return bi.quality.CompareTo(bc.quality);
		});		
		qx.Sort((hero1, hero2) =>
		{
			var bc	 = DiZiCofigData.getSelf().dataDic[hero1.showId];
			var bi	 = DiZiCofigData.getSelf().dataDic[hero2.showId];
			return bi.quality.CompareTo(bc.quality);		
		});		
		wx.Sort((hero1, hero2) =>
		{
			var bc	 = DiZiCofigData.getSelf().dataDic[hero1.showId];
			var bi	 = DiZiCofigData.getSelf().dataDic[hero2.showId];
			return bi.quality.CompareTo(bc.quality);		
		});
		heros.AddRange(zx);
		heros.AddRange(qx);
		heros.AddRange(wx);
		// The template portrait is detached from the grid so it is not laid out or centred with
		// the clones, then copied once per hero and destroyed after the loop.
		var obj2 = u.Find("Sprite (35)").gameObject;
		obj2.transform.parent=null;
		for (int i = 0; i < heros.Count; i++) {
			GameObject temp = (GameObject)GameObject.Instantiate(obj2);
			// The "index_showId" name is how ChangeDiZi and FrushJingMai recover the hero: they
			// parse the part after the underscore and use it as the dictionary key.
			temp.name = (i+"_"+heros[i].showId.ToString());
			temp.transform.parent = u;
			temp.transform.localPosition = -Vector3.forward;
			// Releasing a portrait sends ChangeDiZi to this object.
			UIButtonMessage btn = temp.AddComponent<UIButtonMessage>();
			btn.target = obj;
			btn.functionName = "ChangeDiZi";
			btn.trigger = UIButtonMessage.Trigger.OnRelease;
			UITexture texture = temp.AddComponent<UITexture>();
			texture.shader = Resources.Load("shader/Unlit - Transparent Colored") as Shader;
            string roleId = DiZiCofigData.getSelf().dataDic[heros[i].showId].showId;
            DebugForGame.Log(roleId);
            texture.mainTexture = Resources.Load("role/"+roleId+"/"+roleId+ "_shenti") as Texture2D;
			texture.MakePixelPerfect();
			diziObj.Add(temp);
			// A showId of 0 means default to the first sorted hero. If no hero matches a nonzero
			// showId, nowIndex stays 0, and with an empty list data[0] is still looked up below.
			if(showId==0 && i==0)
			{
				showId= heros[i].showId;
				DebugForGame.Log(i+"  set showId is "+showId);
			}
			if (heros[i].showId == showId)
			{
				nowSelect = temp;
				nowIndex=i;
				DebugForGame.Log(i + "   " + heros[i].showId + showId);
			}
		}
		Destroy(obj2);
		var t = transform.Find("SelectCharacter");
		var panel = t.GetComponent<UIPanel>();
		var cor=panel.clipRange;
		// The strip scrolls in steps of 200 per portrait: nowIndex 3 sets the clip x to 600 and
		// moves the panel 600 left, so the chosen portrait is in view.
		var dis = nowIndex*200;
		panel.clipRange = new Vector4(dis, cor.y , cor.z, cor.w);
		DebugForGame.Log(nowIndex + "    " + dis+ "    " + cor.y + "    " + cor.z+ "     " + cor.w);
		t.localPosition = new Vector3(t.localPosition.x - dis , t.localPosition.y, t.localPosition.z);
		DebugForGame.Log(t.localPosition.x + "    " + t.localPosition.y + "    " + t.localPosition.z);
		// Stops the spring so it does not pull the panel away from the offset just set.
		t.GetComponent<SpringPanel>().enabled = false;
			
		// The info panel is activated before ChangeRole so that ChangeRole's first branch forwards
		// the hero to it.
		infoPanel.SetActive(true);
		ChangeRole (data[showId]);
		infoPanel.GetComponent<DiZiInfoPanel>().tipsObj = tipsObj;
		infoPanel.GetComponent<DiZiInfoPanel>().InitAndData();
	}

	public void ShowDiziInfo()
	{
	}
	
	public void ShowDiziYuanfen()
	{
		transform.FindChild("Panel/Tab").GetComponent<TabComponent>().currentUIName = "DizhiYuanfenUI";		
		yuanfen.SetActive(true);
		yuanfen.GetComponent<DiZiYuanFen>().ChangeRole(currentHero);
	}
	
	/// <summary>
	/// Below the camp level limit looked up under id 305, a message is shown and the method returns
	/// without switching tabs or panels.
	/// </summary>
	public void ShowDiziJingmeiqianghua()
	{
        Debug.LogError("123123");
        if(KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(305))
        {
            SystemInfoControl.Instance.ShowInfo("亲，你的等级大于" + ClientSpecialLimintCenter.getSelf().getLevelLimit(305) + "级，才能进入经脉强化哦");
            return;
        }
        transform.FindChild("Panel/Tab").GetComponent<TabComponent>().currentUIName = "DizhiJingmeiqianghuaUI";		
		qianghua.SetActive(true);
		qianghua.GetComponent<DiZiJingMaiInfo>().ChangeRole(currentHero);
	}
	
	public void ShowDiziXiuLian()
	{
		transform.FindChild("Panel/Tab").GetComponent<TabComponent>().currentUIName = "DiZiXiuLianUI";		
		xiulian.SetActive(true);
		xiulian.GetComponent<XiuLianControl>().ChangeRole(currentHero);
	}
	
	/// <summary>
	/// Maps the current tab to a help id, with unknown tabs sharing the info tab's id. The two
	/// delegates let the helper hide this screen and restore it.
	/// </summary>
	void Helper()
	{
		Action hide = delegate() {
			this.gameObject.SetActive(false);		
		};
		Action show = delegate() {
			this.gameObject.SetActive(true);
		};
		
		int showId = -1;
		switch (transform.FindChild("Panel/Tab").GetComponent<TabComponent>().currentUIName)
		{
			case "diziInfoUI":
				showId = 1002;
				break;
			case "DizhiYuanfenUI":
				showId = 1014;
				break;
			case "DizhiJingmeiqianghuaUI":
				showId = 1013;
				break;
			case "DiZiXiuLianUI":
				showId = 1009;
				break;
			default:
				showId = 1002;
				break;
		}
		SetUpUIControler.showHelper(showId, hide, show);
	}
	

	
	/// <summary>
	/// The name is coloured by quality with a white outline above quality 1 and black otherwise.
	/// The exp cap is read from the level config row for hero.lv, indexed by quality. Only the
	/// first active sub-panel, checked in the order info, yuanfen, qianghua, xiulian, receives the
	/// hero.
	/// </summary>
	public void ChangeRole(HeroPlayerInfoVO hero)
	{
		currentHero = hero;
			
		var tran = transform;
		var dizi = DiZiCofigData.getSelf().dataDic[hero.showId];
		var b = tran.Find("name").GetComponent<UILabel>();
		b.text =KindUtil.getQualityColor(dizi.quality)+dizi.name + "[-]";
		if(dizi.quality>1)
		{
			b.effectColor =Color.white;
		}
		else{
			b.effectColor =Color.black;
		}
		tran.Find("level").GetComponent<UILabel>().text ="等级:"+hero.lv+"("+hero.breakLv+")";
			
		UpdateZhenQi();
		tran.Find("exp").GetComponent<UILabel>().text ="经验："+ hero.exp+ "/"+DiZiShengJiConfigData.getSelf().dataDic[hero.lv].data[dizi.quality];
		tran.Find("LabelGongfa").GetComponent<UILabel> ().text = string.Empty+ dizi.attrStr;

		bool b2 = hero.loc > 0;
		tran.Find("chuzhan").gameObject.SetActive(b2);
		var d = tran.Find("Dot");
		d.gameObject.SetActive(b2);
		if (b2)
		{
			// Seven markers a1 to a7; only the one equal to loc is shown, so loc above 7 shows
			// none.
			for (int i = 1; i <= 7; i++)
			{ 
				d.Find("a" + i).gameObject.SetActive(i == hero.loc);	
			}
		}

		this.transform.Find("LabelYuanbao").GetComponent<UILabel>().text = hero.price.ToString();
        tran.Find("pinzhi").GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName(dizi.quality);


		if(infoPanel.activeSelf)
		{
			infoPanel.GetComponent<DiZiInfoPanel>().ChangeRole(hero);		
		}
		else if(yuanfen.activeSelf)
		{
			yuanfen.GetComponent<DiZiYuanFen>().ChangeRole(hero);
		}
		else if(qianghua.activeSelf)
		{
			qianghua.GetComponent<DiZiJingMaiInfo>().ChangeRole(hero);
		}
		else if(xiulian.activeSelf)
		{
			xiulian.GetComponent<XiuLianControl>().ChangeRole(hero);
		}
	}

	void UpdateZhenQi()
	{
		var zhenqi = transform.Find("zhenqi").GetComponent<UISlider>();
		var dizi= transform.Find("LabelZhenqi").GetComponent<UILabel>();

		// The float cast avoids integer division: 30 of 120 gives 0.25 rather than 0. A zero
		// maximum yields a non-finite slider value.
		zhenqi.sliderValue=(float)(currentHero.nowZhenQi)/currentHero.maxZhenQi;
		dizi.text =currentHero.nowZhenQi + "/" + currentHero.maxZhenQi;
	}

	/// <summary>
	/// The obj argument is not used; the hero comes from the grid's centred child. A tap that
	/// leaves the same child centred does nothing. The player's list is read fresh from the proxy
	/// rather than from heros.
	/// </summary>
	public void ChangeDiZi(GameObject obj)
	{
		var center =transform.Find ("SelectCharacter/UIGrid").GetComponent<UICenterOnChild> ();
		if (nowSelect == center.centeredObject)
		{
			return;
		}

		var tt =DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
		nowSelect = center.centeredObject;
	
		for (int i = 0; i < diziObj.Count; i++)
		{
			if (diziObj[i]== nowSelect)
			{
				var index =Convert.ToInt32(nowSelect.name.Split ('_')[1]);
				if(isOther)
				{
					ChangeRole(otherList[index]);
				}
				else{
					ChangeRole (tt.diZiList [index]);
				}
				break;
			}
		}
	}
	/// <summary>
	/// The price label and skills refresh only while the info panel is open; zhenqi always
	/// refreshes.
	/// </summary>
	public void UpdateDiZiSkills(List<HeroPlayerSkillVO> list)
	{
		if(infoPanel.activeSelf)
		{
			this.transform.Find("LabelYuanbao").GetComponent<UILabel>().text = currentHero.price.ToString();
			infoPanel.GetComponent<DiZiInfoPanel>().UpdateDiZiSkills(list);
		}
		UpdateZhenQi();
	}
	
	public void UpdateDiZiEquip()
	{
		if(infoPanel.activeSelf)
		{
			this.transform.Find("LabelYuanbao").GetComponent<UILabel>().text = currentHero.price.ToString();
			infoPanel.GetComponent<DiZiInfoPanel>().UpdateDiZiCurrentEquips();
		}
	}
	
	/// <summary>
	/// Clears the static flags that ChangeUI checks, so the next opening of this screen starts
	/// without them.
	/// </summary>
	protected override void Close()
	{
		GUIManage.Instance.ClearNowShowUI();
		base.Close();
		xiaohuoban.IsShow=false;
		DiZiInfoPanel.IsDiZi=false;
		ManoeuverControl.IsDiZi=false;

	}
	
	/// <summary>
	/// During guide steps 100 or 113 with flag 0, control returns to the main UI and this object is
	/// not destroyed. Otherwise the destination is picked in order: Manoeuver flag, xiaohuoban
	/// flag, isOther, an open lujianUI, a missing diziListUI, then the existing list. After that
	/// this object is destroyed and the flags reset.
	/// </summary>
	public void ChangeUI(GameObject target)
	{
        if(GuideManager.NowIndex == 100 && DataManager.GetGuild("100") == 0)
        {
			GUIManage.Instance.ClearNowShowUI();
			MainUICtroler.instance.show(true);
            return;
        }
        if(GuideManager.NowIndex == 113 && DataManager.GetGuild("113") == 0)
        {
			GUIManage.Instance.ClearNowShowUI();
			MainUICtroler.instance.show(true);
            return;
        }
		if(ManoeuverControl.IsDiZi)
		{

		GUIManage.Instance.RequestFirstUI ("Manoeuver");
		}
		else if(xiaohuoban.IsShow)
		{
			((PureMVC.Interfaces.INotifier)PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE)).SendNotification("GET_XIAOHUOBANDATA");
			Loading.Instance.isLoading(true);
			GUIManage.Instance.ShowRequestUIStr ("Manoeuver(Clone)");
			GUIManage.Instance.removeUIFromList(this.gameObject);
		}
		else if(isOther)
		{
			Debug.LogError("显示论剑面板");
			isOther=false;
			base.Close();
				// The background image is restored only when lujianUI is open and lunjianpaihangUI
				// is not.
				if(GUIManage.Instance.transform.Find("lujianUI(Clone)")!=null && GUIManage.Instance.transform.Find("lunjianpaihangUI(Clone)")==null)
			{
					PublicBGCtroler.instance.ShowTextureBG("Icons/scene/29");
				
				}
		}
		else if(GUIManage.Instance.transform.Find("lujianUI(Clone)")!=null)
		{
			base.Close();
			PublicBGCtroler.instance.ShowTextureBG("Icons/scene/29");
			}
		else if(GUIManage.Instance.transform.Find("diziListUI(Clone)")==null)
		{
			GUIManage.Instance.RequestFirstUI("diziListUI");
		}
		else
		{
			
			GUIManage.Instance.ShowRequestUIStr("diziListUI(Clone)");
			GUIManage.Instance.removeUIFromList(this.gameObject);
		}
			
		Destroy(this.gameObject);
		xiaohuoban.IsShow=false;
		DiZiInfoPanel.IsDiZi=false;
		ManoeuverControl.IsDiZi=false;

	}

	/// <summary>
	/// Both properties delegate to the info panel's component whether or not that panel is active.
	/// </summary>
	public int CurrentLoc
	{
		get
		{
			return infoPanel.GetComponent<DiZiInfoPanel>().CurrentLoc;
		}
	}

	public object GetCurrentEquip
	{
		get
		{
			return infoPanel.GetComponent<DiZiInfoPanel>().GetCurrentEquip();
		}
	}

	void TipsLv()
	{
	}
		
	public void IsShow(bool b)
	{
		gameObject.SetActive(b);	
	}

	void TipsClose()
	{
		tipsObj.SetActive(false);
	}

	public override void UpdateData (params object[] v)
	{
	}

	/// <summary>
	/// Receives the tab object; its name matches the currentUIName strings, and only that panel is
	/// refreshed with currentHero.
	/// </summary>
	public void Tab(GameObject obj)
	{
		switch (obj.name)
		{	
		case "DizhiYuanfenUI":
			DebugForGame.Log("DizhiYuanfenUI");
			yuanfen.GetComponent<DiZiYuanFen>().ChangeRole(currentHero);
			break;
		case "diziInfoUI":
			DebugForGame.Log("diziInfoUI");
			infoPanel.GetComponent<DiZiInfoPanel>().ChangeRole(currentHero);
			break;
		case "DizhiJingmeiqianghuaUI":
			qianghua.GetComponent<DiZiJingMaiInfo>().ChangeRole(currentHero);
			break;
		case "DiZiXiuLianUI":
			xiulian.GetComponent<XiuLianControl>().ChangeRole(currentHero);
			break;
		}
	}
	
	public void FrushYuanFen()
	{
		if(infoPanel.activeSelf)
		{
			infoPanel.GetComponent<DiZiInfoPanel>().ChangeRole(currentHero);
		}
		else if(yuanfen.activeSelf)
		{
			yuanfen.GetComponent<DiZiYuanFen>().ChangeRole(currentHero);
		}
	}
	
	/// <summary>
	/// Removes portraits whose key is no longer in the player's list. Destroy takes effect after
	/// the frame, so childCount and the indices stay stable during the loop.
	/// </summary>
	public void FrushJingMai()
	{
		if(qianghua.activeSelf)
		{
			qianghua.GetComponent<DiZiJingMaiInfo>().CallBackForChongZhi();
		}
		var t2 =transform.Find("SelectCharacter/UIGrid");
		for (int i = 0;  i < t2.childCount; i++)
		{
			var tt =DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
			var showId = Convert.ToInt32(t2.GetChild(i).name.Split('_')[1]);
			if(!tt.diZiList.ContainsKey(showId))
			{
				Destroy(t2.GetChild(i).gameObject);
				transform.Find("SelectCharacter/UIGrid").GetComponent<UIGrid>().repositionNow=true;
			}
		}
	}

	/// <summary>
	/// Repeats the guide step 22 prompt whenever the screen is enabled again, with a zero offset
	/// instead of the one used in InitData.
	/// </summary>
	void OnEnable()
	{
		if (GuideManager.NowIndex == 22)
		{
			GuideManager.Instance.showGuide (GuideManager.NowIndex, this.transform.FindChild("diziIntroduceUI").gameObject, new Vector2(168.0646f,29.20236f),new Vector3(0,0,0));
			}
	}
}
