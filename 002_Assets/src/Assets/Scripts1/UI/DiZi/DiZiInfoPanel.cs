/*
 * Drives a Unity UI panel that shows one disciple hero's skills, equipment, attributes and yuanfen
 * bonus names. ChangeRole stores the hero and redraws everything, while UpdateDiZiSkills(list) and
 * UpdateDiZiCurrentEquips reload the hero from the HERO_PLAYER_INFO proxy and redraw only the
 * parts that changed. Clicks on wuxue_* and slot_* children arrive through UIButtonMessage and
 * route to a tips popup, a selection prefab, the forge or wuxue screens, or an unload
 * notification. The static CurrentDiZiShowId and IsDiZi are written just before those other
 * screens open, so they can be read without a reference to this panel.
 */
using game.facade.data;
using game.facade.net;
using game.model.vo;
using com.game.common.game.model.vo.equip;
using game.model.vo.HeroPlayer;
using game.util;
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using PureMVC.Patterns;
using game.model.proxy;
using game.model.vo.yuanfen;
using System.Linq;
public class DiZiInfoPanel : MonoBehaviour {

	/// <summary>
	/// Hero being displayed; every Update method reads it, and it is re-pointed at the proxy's
	/// diZiList entry (keyed by showId) after skill or equip changes.
	/// </summary>
	HeroPlayerInfoVO currentHero;

	/// <summary>
	/// Static, so one value is shared by all instances; set to the current hero's showId in DaZao,
	/// TipsLv and TipsTianfuLv just before another screen opens.
	/// </summary>
	static int diZiShowId = 0;

	public static int CurrentDiZiShowId {
		get { return diZiShowId; }
		set { diZiShowId = value; }
	}

	public HeroPlayerInfoVO CurrentDiZiInfo
	{
		get { return currentHero; }
	}

	public GameObject tipsObj;

	/// <summary>
	/// Set to true whenever the forge or wuxue upgrade screen is opened from this panel; nothing
	/// here sets it back to false.
	/// </summary>
	static bool isDiZi;
	public static bool IsDiZi { get {return isDiZi; } 
		set{ isDiZi = value; } }

    public GameObject tipRecommendEquip;
    /// <summary>
    /// Finds the RecommendEquip child when it was not assigned, hides it on every enable, and
    /// assigns (not adds) the recommend button handler, so repeated enables do not stack handlers.
    /// </summary>
    private void OnEnable()
    {
        if (tipRecommendEquip == null)
        {
            tipRecommendEquip = transform.Find("RecommendEquip").gameObject;
        }
        tipRecommendEquip.SetActive(false);
        UIEventListener.Get(transform.Find("Tuijianzhuangbei").gameObject).onClick = RecommendEquip;
    } 

	/// <summary>
	/// Points the five skill slots' button messages at this object so their clicks reach methods
	/// such as ChangeSkills; skill slots are numbered wuxue_0 to wuxue_4, unlike equip slots slot_1
	/// to slot_5.
	/// </summary>
	public void InitAndData()
	{
		for (int i = 0; i<5; i++)
		{
			transform.Find("wuxue_"+i).GetComponent<UIButtonMessage>().target = gameObject;
		}
	}

	/// <summary>
	/// Entry point when a new disciple is selected: stores the hero, then redraws skills, equips
	/// (which also refreshes slot markers) and attributes before filling the yuanfen labels.
	/// </summary>
	public void ChangeRole(HeroPlayerInfoVO hero)
	{
		Loading.Instance.isLoading (true);

		currentHero = hero;
		// Writes the price into a label two levels up the hierarchy, so the panel must keep that
		// parent layout.
		transform.parent.parent.Find("LabelYuanbao").GetComponent<UILabel>().text = currentHero.price+"";
		UpdateDiZiSkills();
		UpdateDiZiEquips();  
		UpdateDiZiAttr();
        KeyValuePair<int, YuanFenInfoVO>[] yuanfen = new KeyValuePair<int, YuanFenInfoVO>[0];
        // Yuanfen entries are concatenated in a fixed order: DIZI, then ZHUANGBEI, then JINENG,
        // then ZHENFA; that order decides which entries land in the six labels.
        List<KeyValuePair<int, YuanFenInfoVO>> kvList = new List<KeyValuePair<int, YuanFenInfoVO>>();
        kvList.AddRange(hero.yuanfen[YuanFenType.DIZI].ToArray());
        DebugForGame.Log(yuanfen.Count() + "    " + hero.yuanfen[YuanFenType.DIZI].Count);
        kvList.AddRange(hero.yuanfen[YuanFenType.ZHUANGBEI].ToArray());
        DebugForGame.Log(yuanfen.Count()+ "    " + hero.yuanfen[YuanFenType.ZHUANGBEI].Count);
        kvList.AddRange(hero.yuanfen[YuanFenType.JINENG].ToArray());
        DebugForGame.Log(yuanfen.Count()+ "    " + hero.yuanfen[YuanFenType.JINENG].Count);
        kvList.AddRange(hero.yuanfen[YuanFenType.ZHENFA].ToArray());
        DebugForGame.Log(yuanfen.Count()+ "    " + hero.yuanfen[YuanFenType.ZHENFA].Count);
        yuanfen = kvList.ToArray();
        DebugForGame.Log(yuanfen.Length);
        // Only the first six entries are shown, in LabelDescription1 to LabelDescription6; with 4
        // entries, i = 4 and 5 fail the length check and labels 5 and 6 are cleared. Missing
        // labels are skipped.
        for (int i = 0; i < 6; i++)
        {
            if(yuanfen.Length < i + 1)
            {
                if(transform.Find("LabelDescription" + (i + 1)) != null)
                {
                    transform.Find("LabelDescription" + (i + 1)).GetComponent<UILabel>().text = string.Empty;
                }
                continue;
            }
            YuanFenInfoVO yf = yuanfen[i].Value;
            // shuxingJiacheng must contain a ':' separator; without one, Split(':')[1] throws
            // IndexOutOfRangeException.
            ShuXingJianSuoData shuxingJianSuo = ShuXingJianSuoConfigData.getSelf().data[yf.yfData.shuxingJiacheng.Split(':')[0]];
            string attValue = yf.yfData.shuxingJiacheng.Split(':')[1];
            DebugForGame.Log("yf.yfData.shuxingJiacheng:" + yf.yfData.shuxingJiacheng + "    attValue:" + attValue);
            if (transform.Find("LabelDescription" + (i + 1)) != null)
            {
                // Active (isJiHuo) yuanfen names get a color tag prefix; inactive ones show the
                // plain name.
                transform.Find("LabelDescription" + (i + 1)).GetComponent<UILabel>().text = (yf.isJiHuo ? "[238e23]" : string.Empty) + yf.yfData.name;
            }
        }
        // The loading indicator is cleared, shown again, and finally cleared 0.2 s later; the
        // guide checks run inside that delayed callback, so guide steps 20, 67 and 69 anchor to
        // slot_1 only after the delay.
        Loading.Instance.isLoading(false);
        Loading.Instance.isLoading(true);
        DelayManager.instance.delayToFunction(0.2f, () => { Loading.Instance.isLoading(false);
        if(GuideManager.NowIndex == 20)
        {
                GuideManager.Instance.showGuide(20, transform.FindChild("slot_1").gameObject, new Vector2(168.0646f, 29.20236f), new Vector3(0, 0, 0));
        }
                if (GuideManager.NowIndex == 67)
                {
                    GuideManager.Instance.showGuide(67, transform.FindChild("slot_1").gameObject, new Vector2(168.0646f, 29.20236f), Vector3.zero);
                }
                if (GuideManager.NowIndex == 69)
                {
                    GuideManager.Instance.showGuide(69, transform.FindChild("slot_1").gameObject, new Vector2(168.0646f, 29.20236f), Vector3.zero);
                }
            });
        
	}
	/// <summary>
	/// Replaces the stored skill list of this disciple in the proxy, re-points currentHero at that
	/// stored entry, and redraws skills and attributes; equipment is not redrawn.
	/// </summary>
	public void UpdateDiZiSkills(List<HeroPlayerSkillVO> list)
	{
		SchoolInfoVO heroInfo = DataFacade.GetInstance ().RetrieveProxy (ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
        heroInfo.diZiList[currentHero.showId].skill.Clear();
        heroInfo.diZiList[currentHero.showId].skill = list;
		currentHero = heroInfo.diZiList[currentHero.showId];
		UpdateDiZiSkills ();
		UpdateDiZiAttr ();
	}
	
	/// <summary>
	/// Reloads the hero from the proxy by showId and redraws equipment and attributes but not
	/// skills.
	/// </summary>
	public void UpdateDiZiCurrentEquips()
	{
		Debug.LogError ("更新弟子装备++++++++++++++++++++++++++++++++++");
		SchoolInfoVO heroInfo = DataFacade.GetInstance ().RetrieveProxy (ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
		currentHero = heroInfo.diZiList[currentHero.showId];
		UpdateDiZiEquips();
		UpdateDiZiAttr ();
	}
	  

	#region 各种更新
	/// <summary>
	/// Resets one row of five slots. With "wuxue" it touches wuxue_0 to wuxue_4; with "slot",
	/// addValue is 1, so it touches slot_1 to slot_5 and also hides the suit frame and the Jiahao
	/// marker. A null GameProperty is what ChangeSkills and delayChangeEquip treat as an empty
	/// slot.
	/// </summary>
	public void ClearDiZiSkills(string name)
	{
		Transform tran = transform;
		int addValue = 0;
		if (name.Equals("slot"))
			addValue = 1;
		for (int i = 0; i<5; i++)
		{
			tran.FindChild(name + "_" + (i+addValue)).GetComponent<GUIItem>().GameProperty = null;
			tran.FindChild(name + "_" + (i+addValue) + "/icon").GetComponent<UITexture>().enabled = false;
			tran.FindChild(name + "_" + (i+addValue) + "/pinzhi").GetComponent<UISprite>().enabled = false;
			tran.FindChild(name + "_" + (i+addValue) + "/name").GetComponent<UILabel>().text = string.Empty;
			tran.FindChild(name + "_" + (i+addValue) + "/lv").GetComponent<UILabel>().text = string.Empty;
			if (name.Equals("slot"))
			{
				tran.FindChild(name + "_" + (i+addValue)+"/taozhuang").gameObject.SetActive(false);
				tran.FindChild(name + "_" + (i+addValue)+"/Tip/Jiahao").GetComponent<UISprite>().enabled =false;
			}	
		}
	}


	/// <summary>
	/// For each of ten stats, the level-based base value is def + (lv - 1) * add, rounded. For
	/// example, def 100, add 12.5 and lv 3 give 125: a stat of 130 gets the first color tag and 125
	/// gets the second, because the test is strict. The last five stats also append their percent
	/// bonus. dataDic must contain the hero's showId.
	/// </summary>
	void UpdateDiZiAttr()
	{
		Transform tran = transform;

        DiZiData data = DiZiCofigData.getSelf().dataDic[currentHero.showId];
        int attr = Mathf.RoundToInt(data.qiXueDef + (currentHero.lv - 1) * data.qiXueAdd);
        transform.Find("LabelQixue").GetComponent<UILabel>().text = (attr < currentHero.qiXue ? "[238e23]" : "[000000]") + currentHero.qiXue.ToString();
        attr = Mathf.RoundToInt(data.wuGongDef + (currentHero.lv - 1) * data.wuGongAdd);
        transform.Find("LabelWuli").GetComponent<UILabel>().text = (attr < currentHero.wuLi ? "[238e23]" : "[000000]") + currentHero.wuLi.ToString();
        attr = Mathf.RoundToInt(data.neiLiDef + (currentHero.lv - 1) * data.neiLiAdd);
        transform.Find("LabelNeili").GetComponent<UILabel>().text = (attr < currentHero.neiLi ? "[238e23]" : "[000000]") + currentHero.neiLi.ToString();
        attr = Mathf.RoundToInt(data.shenFaDef + (currentHero.lv - 1) * data.shenFaAdd);
        transform.Find("LabelShenfa").GetComponent<UILabel>().text = (attr < currentHero.shenFa ? "[238e23]" : "[000000]") + currentHero.shenFa.ToString();
        attr = Mathf.RoundToInt(data.fangYuDef + (currentHero.lv - 1) * data.fangYuAdd);
        transform.Find("LabelFangyu").GetComponent<UILabel>().text = (attr < currentHero.fangYu ? "[238e23]" : "[000000]") + currentHero.fangYu.ToString();
        attr = Mathf.RoundToInt(data.mingZhongDef + (currentHero.lv - 1) * data.mingZhongAdd);
        transform.Find("LabelMingzhong").GetComponent<UILabel>().text = (attr < currentHero.mingZhong ? "[238e23]" : "[000000]") + currentHero.mingZhong + "(+" + currentHero.mingZhongPlus + "%)";
        attr = Mathf.RoundToInt(data.shanBiDef + (currentHero.lv - 1) * data.shanBiAdd);
        transform.Find("LabelShanbi").GetComponent<UILabel>().text = (attr < currentHero.shanBi ? "[238e23]" : "[000000]") + currentHero.shanBi + "(+" + currentHero.shanBiPlus + "%)";
        attr = Mathf.RoundToInt(data.baoJiDef + (currentHero.lv - 1) * data.baoJiAdd);
        transform.Find("LabelBaoji").GetComponent<UILabel>().text = (attr < currentHero.baoJi ? "[238e23]" : "[000000]") + currentHero.baoJi + "(+" + currentHero.baoJiPlus + "%)";
        attr = Mathf.RoundToInt(data.kangBaoDef + (currentHero.lv - 1) * data.kangBaoAdd);
        transform.Find("LabelKangbao").GetComponent<UILabel>().text = (attr < currentHero.kangBao ? "[238e23]" : "[000000]") + currentHero.kangBao + "(+" + currentHero.kangBaoPlus + "%)";
        attr = Mathf.RoundToInt(data.huiXinDef + (currentHero.lv - 1) * data.huiXinAdd);
        transform.Find("LabelHuixin").GetComponent<UILabel>().text = (attr < currentHero.huiXin ? "[238e23]" : "[000000]") + currentHero.huiXin + "(+" + currentHero.huiXinPlus + "%)";
    }

	/// <summary>
	/// Clears the skill row, then places each skill by its loc, not its list index, so loc must be
	/// 0 to 4 to match a wuxue child. Name, quality and icon come from the skill config looked up
	/// by orderId.
	/// </summary>
	void UpdateDiZiSkills()
	{
		ClearDiZiSkills ("wuxue");
		Transform tran = transform;
		for (int i = 0;i < currentHero.skill.Count; i++)
		{
			int loc = currentHero.skill[i].loc;
			tran.FindChild("wuxue_"+loc+"/icon").GetComponent<UITexture>().enabled = true;
			tran.FindChild("wuxue_"+loc+"/pinzhi").GetComponent<UISprite>().enabled = true;
			JiNengData jnd = JiNengConfigData.getSelf().dataDic[currentHero.skill[i].orderId];
			tran.FindChild("wuxue_"+loc).GetComponent<GUIItem>().GameProperty = currentHero.skill[i];
			tran.FindChild("wuxue_"+loc).FindChild("name").GetComponent<UILabel>().text = jnd.name;//name
            tran.FindChild("wuxue_" + loc).FindChild("pinzhi").GetComponent<UISprite>().spriteName = KindUtil.getQualityTexture(jnd.pingZhi);
            tran.FindChild("wuxue_" + loc).FindChild("icon").GetComponent<UITexture>().mainTexture = Resources.Load("Icons/icon/" +jnd.tuBiao) as Texture2D;//texture icon
			tran.FindChild("wuxue_"+loc).FindChild("lv").GetComponent<UILabel>().text = currentHero.skill[i].lv.ToString();
		}	
	}

	/// <summary>
	/// Clears the equip row, then places each item in slot_N, where N is the config ztype, not the
	/// list index; two items with the same ztype leave the later one shown.
	/// </summary>
	void UpdateDiZiEquips()
	{
		ClearDiZiSkills ("slot");
		Transform tran = transform;
		SchoolInfoVO heroInfo = DataFacade.GetInstance ().RetrieveProxy (ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO ;
		for (int i =0; i < currentHero.equip.Count; i++)
		{
			EquipData ed = EquipConfigData.getSelf().getEquipData(currentHero.equip[i].equipId);
			int ztype = ed.ztype;//装备位置

			tran.FindChild("slot_"+ztype+ "/icon").GetComponent<UITexture>().enabled = true;

			// suitID -1 marks a non-suit item, which shows the plain quality frame; suit items
			// hide it and show the taozhuang frame instead.
			if (ed.suitID == -1) {
				tran.FindChild ("slot_" + ztype + "/pinzhi").GetComponent<UISprite> ().enabled = true;
				tran.FindChild("slot_"+ztype+"/taozhuang").gameObject.SetActive(false);
                tran.FindChild("slot_" + ztype).FindChild("pinzhi").GetComponent<UISprite>().spriteName = KindUtil.getQualityTexture((ed.pinZhi));
            }
			else {
				tran.FindChild ("slot_" + ztype + "/pinzhi").GetComponent<UISprite> ().enabled = false;
				tran.FindChild("slot_"+ztype+"/taozhuang").gameObject.SetActive(true);
                UITools.SetUISprite6(tran.FindChild("slot_"+ztype+"/taozhuang/kuang"),ed.pinZhi);
			}
			tran.FindChild("slot_"+ztype).GetComponent<GUIItem>().GameProperty = currentHero.equip[i];
			tran.FindChild("slot_"+ztype).FindChild("name").GetComponent<UILabel>().text = ed.name;//name

			tran.FindChild("slot_"+ztype).FindChild("icon").GetComponent<UITexture>().mainTexture = Resources.Load("Icons/icon/" + ed.icon) as Texture2D;//texture icon
			tran.FindChild("slot_"+ztype).FindChild("lv").GetComponent<UILabel>().text = currentHero.equip[i].lv.ToString();//等级强化
			tran.FindChild("slot_"+ztype).FindChild("Tip/Jiahao").GetComponent<UISprite>().enabled = false;

		}
        // The recommend button is hidden when the shown disciple belongs to another player.
        tran.FindChild("Tuijianzhuangbei").gameObject.SetActive(!DiZiAboutControl.Instance.isOther);
        // Must run after the loop above, because the loop turns every filled slot's marker off and
        // this pass decides which empty slots get one.
        RefreshDiZiEquipsTip();
	}

	void RefreshDiZiEquipsTip()
	{
		SchoolInfoVO heroInfo = DataFacade.GetInstance ().RetrieveProxy (ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO ;
		// Inventory items with an empty name go into weiTouZhuangBei, which is the list checked
		// below for items that could fill an empty slot.
		List<EquipVO2> jingKeZhuangBei = new List<EquipVO2> ();
		List<EquipVO2> weiTouZhuangBei = new List<EquipVO2> ();
		List<EquipVO2> allZhuangBei = new List<EquipVO2> ();
		foreach (EquipVO2 each in heroInfo.equipList.Values) {
			if (each.name == string.Empty) {weiTouZhuangBei.Add (each);}
			else {jingKeZhuangBei.Add (each);}
			allZhuangBei.Add(each);
		}

		Transform tran = transform;
		// For each slot position 1 to 5: the marker stays hidden if the hero has an item with that
		// ztype or the disciple is another player's. Otherwise it shows "JiaHao" if some item in
		// weiTouZhuangBei fits that ztype, or "WenHao" if none does; ChangeEquip reads this sprite
		// name.
		for (int i = 0 ; i < 5 ; i ++) {
			bool isContains = false;
			for (int j =0; j < currentHero.equip.Count; j++) {
				EquipData ed = EquipConfigData.getSelf().getEquipData(currentHero.equip[j].equipId);
				int ztype = ed.ztype;//装备位置
				if (ztype == (i+1)) {isContains =true ; break;}
			}
			if (isContains || DiZiAboutControl.Instance.isOther) {
				tran.FindChild ("slot_" + (i + 1) + "/Tip/Jiahao").GetComponent<UISprite> ().enabled = false;
			} else {
				bool isHave = false;
				for (int j =0; j < weiTouZhuangBei.Count; j++) {
					EquipData ed = EquipConfigData.getSelf().getEquipData(weiTouZhuangBei[j].equipId);
					int ztype = ed.ztype;//装备位置
					if (ztype == (i+1)) {isHave =true ; break;}
				}
				tran.FindChild ("slot_" + (i + 1) + "/Tip/Jiahao").GetComponent<UISprite> ().enabled = true;
				if (isHave) 
					tran.FindChild ("slot_" + (i + 1) + "/Tip/Jiahao").GetComponent<UISprite> ().spriteName = "JiaHao";
				else 
					tran.FindChild ("slot_" + (i + 1) + "/Tip/Jiahao").GetComponent<UISprite> ().spriteName = "WenHao";
				
			}

		}

	}
	#endregion




	/// <summary>
	/// Number after '_' in the last clicked slot name: 0 to 4 after a skill click, 1 to 5 after an
	/// equip click. SkillUnload sends it as addrInt and GetCurrentEquip looks up slot_currentLoc.
	/// </summary>
	int currentLoc;
	public int CurrentLoc { get { return currentLoc; } }
	/// <summary>
	/// Skill slot click handler; ignored for other players' disciples. An empty slot opens skill
	/// selection; a filled one fills the tips popup and wires its buttons by function name, with
	/// the skill passed under the "vo" key.
	/// </summary>
	public void ChangeSkills(GameObject gameObj)
	{
        if (DiZiAboutControl.Instance.isOther) { return; }
		// For "wuxue_3" this yields 3; a non-numeric suffix makes Convert.ToInt32 throw
		// FormatException.
		currentLoc = Convert.ToInt32(gameObj.name.Split('_')[1]);
		System.Object obj = gameObj.GetComponent<GUIItem>().GameProperty;
		if(obj == null)
		{
			GoToChangeSkill();
		}
		else
		{
			HeroPlayerSkillVO vo = (HeroPlayerSkillVO)obj;
			ShowJiNeng(vo);
			// Talent (isTianFu) skills only get an upgrade button, routed to TipsTianfuLv; other
			// skills get change, upgrade and unload buttons.
			if(vo.isTianFu)
			{
				tipsObj.transform.FindChild("ButtonThree").gameObject.SetActive(false);
				tipsObj.transform.FindChild("ButtonUpgrade").gameObject.SetActive(true);
				UIButtonMessage upgrade = tipsObj.transform.FindChild("ButtonUpgrade").GetComponent<UIButtonMessage>();
				upgrade.target = gameObject;
				Dictionary data = new Dictionary();
				data["vo"] = vo;
				upgrade.data = data;
				upgrade.functionName = "TipsTianfuLv";
				tipsObj.SetActive(true);
			}
			else
			{
				tipsObj.transform.FindChild("ButtonUpgrade").gameObject.SetActive(false);
				tipsObj.transform.FindChild("ButtonThree").gameObject.SetActive(true);
				UIButtonMessage change = tipsObj.transform.FindChild("ButtonThree/ButtonChange").GetComponent<UIButtonMessage>();
				change.target = gameObject;
				change.functionName = "ChangeSkills2";
				UIButtonMessage upgrade = tipsObj.transform.FindChild("ButtonThree/ButtonUpgrade").GetComponent<UIButtonMessage>();
				upgrade.target = gameObject;
				Dictionary data = new Dictionary();
				data["vo"] = vo;
				upgrade.data = data;
				upgrade.functionName = "TipsLv";
				UIButtonMessage unload = tipsObj.transform.FindChild("ButtonThree/ButtonUnload").GetComponent<UIButtonMessage>();
				unload.target = gameObject;
				unload.functionName = "SkillUnload";
				tipsObj.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Hides the disciple UI, creates the skill selection prefab under the GUI root, and resets its
	/// local position and scale after reparenting. DontRequireReceiver avoids an error if nothing
	/// on the prefab handles InitData.
	/// </summary>
	void GoToChangeSkill()
	{
		IsShow(false);
		GameObject prefab = Instantiate(Resources.Load("UI/returnSkillUI")) as GameObject;
		Transform pt = prefab.transform;
		pt.parent = GUIManage.Instance.transform;
		pt.localPosition = Vector3.zero;
		pt.localScale = Vector3.one;
		pt.SendMessage("InitData", DiZiSkillsControl.SkillType.ZhuangBie, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Sends WUXUE_UNLOAD for the slot in currentLoc, using DiZiAboutControl's current disciple
	/// rather than currentHero; this panel does not redraw here, and the tips popup is closed.
	/// </summary>
	void SkillUnload()
	{
		Debug.LogError("index : " + currentLoc);
		Dictionary<string, object> sendSkillsData = new Dictionary<string, object>();
		sendSkillsData.Add("diziOnlyId",DiZiAboutControl.Instance.CurrentDiZiInfo.id);
		sendSkillsData.Add("diziId" , DiZiAboutControl.Instance.CurrentDiZiInfo.showId);
		sendSkillsData.Add("addrInt" , currentLoc);
		NetFacade.GetInstance().SendNotification("WUXUE_UNLOAD", sendSkillsData);
		tipsObj.SetActive(false);
	}

	/// <summary>
	/// Fills the skill tips popup from the skill config. Names of quality above 1 get a white
	/// outline; others get a black one.
	/// </summary>
	private void ShowJiNeng(HeroPlayerSkillVO vo)
	{
		GameObject tipsObj = this.tipsObj;
		JiNengData jiNengData = JiNengConfigData.getSelf().dataDic[vo.orderId];
		//name
		tipsObj.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(jiNengData.pingZhi) + jiNengData.name+ "[-]";
		if (jiNengData.pingZhi > 1) {
			tipsObj.transform.Find ("LabelName").GetComponent<UILabel> ().effectColor = Color.white;
		} else {
			tipsObj.transform.Find ("LabelName").GetComponent<UILabel> ().effectColor = Color.black;
		}
		//icon
		tipsObj.transform.Find("slot1/Texture").GetComponent<UITexture>().mainTexture = Resources.Load("Icons/icon/" + jiNengData.tuBiao) as Texture2D;
		//pinzhi
		tipsObj.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName(jiNengData.pingZhi);
		WuXueControl.SetWuXueType1(tipsObj.transform.Find("Sprite (68)"), jiNengData.leiXing1);
		tipsObj.transform.Find("slot1/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = string.Empty + KindUtil.getQualityTexture(jiNengData.pingZhi);
		tipsObj.transform.Find("Label2").GetComponent<UILabel>().text = vo.lv.ToString();
		// shenJia has the form "base;step". For example, "200;30" at lv 4 gives 200 + 30 * 3 =
		// 290.
		int shenjia = System.Convert.ToInt32(jiNengData.shenJia.Split(';')[0]) + System.Convert.ToInt32(jiNengData.shenJia.Split(';')[1]) * (vo.lv - 1);
		tipsObj.transform.Find("Label3").GetComponent<UILabel>().text = shenjia.ToString();
		tipsObj.transform.Find("Label4").GetComponent<UILabel>().text = jiNengData.zhenQiZhanYong + string.Empty;
		tipsObj.transform.Find("Label6").GetComponent<UILabel>().text = jiNengData.miaoShu;
		// For skill type 4, the requirement widgets are hidden and Label1 shows the attribute
		// bonus from shuXingJiaCheng ("key:value"), scaled by 100 with a '%' when the attribute is
		// a percent.
		if(jiNengData.leiXing1 == 4)
		{
			tipsObj.transform.Find("XinfaGuan/Label5").gameObject.SetActive(false);
			tipsObj.transform.Find("XinfaGuan/att1").gameObject.SetActive(false);
			tipsObj.transform.Find("XinfaGuan/att2").gameObject.SetActive(false);
			tipsObj.transform.Find("XinfaGuan/Progress Bar").gameObject.SetActive(false);
			string[] aa = jiNengData.shuXingJiaCheng.Split(':');
			ShuXingJianSuoData sxd = ShuXingJianSuoConfigData.getSelf().data[aa[0].ToString()];
			tipsObj.transform.Find("Label1").GetComponent<UILabel>().text = sxd.show + "+" + UITools.GetShenJia(aa[1], vo.lv, sxd.isPer ? 100 : 1) + (sxd.isPer ? "%" : string.Empty);
		}
		else
		{
			// If any requirement equals 10, the skill needs a single full stat: only att1 is
			// filled, and the bar is set to 1.
			if(jiNengData.shenFa == 10 || jiNengData.waiGong == 10 || jiNengData.neiGong == 10)
			{
				tipsObj.transform.Find("XinfaGuan/Label5").gameObject.SetActive(true);
				tipsObj.transform.Find("XinfaGuan/att1").gameObject.SetActive(true);
				tipsObj.transform.Find("XinfaGuan/att2").gameObject.SetActive(true);
				tipsObj.transform.Find("XinfaGuan/Progress Bar").gameObject.SetActive(true);
				tipsObj.transform.Find("XinfaGuan/att1").GetComponent<UILabel>().text = GetSkillType(jiNengData.leiXing1);
				tipsObj.transform.Find("XinfaGuan/att2").GetComponent<UILabel>().text = string.Empty;
				tipsObj.transform.Find("XinfaGuan/Progress Bar/Foreground").GetComponent<UISprite>().spriteName = "skill_" +jiNengData.leiXing1;
				tipsObj.transform.Find("XinfaGuan/Progress Bar").GetComponent<UISlider>().sliderValue = 1;
				string attStr = "施展需运用十成" +GetSkillType(jiNengData.leiXing1);
				UITools.SetUILabel(tipsObj.transform.Find("XinfaGuan/Label5"), attStr);
				tipsObj.transform.Find("Label1").GetComponent<UILabel>().text = KindUtil.GetJiNengAttrType(jiNengData.leiXing2) + UITools.GetShenJia(jiNengData.shangHaiXiShuStr, vo.lv, 1).ToString();
			}
			else
			{
				tipsObj.transform.Find("XinfaGuan/Label5").gameObject.SetActive(true);
				tipsObj.transform.Find("XinfaGuan/att1").gameObject.SetActive(true);
				tipsObj.transform.Find("XinfaGuan/att2").gameObject.SetActive(true);
				tipsObj.transform.Find("XinfaGuan/Progress Bar").gameObject.SetActive(true);
				// Otherwise two requirement names are chosen from leiXing1. Values other than 1 to
				// 3 leave both empty, and GetSkillType(string) then falls back to 1 for the bar
				// sprites.
				string att1, att2;
				att1 = string.Empty; att2 = string.Empty;
				switch (jiNengData.leiXing1)
				{
				case 1:
					att1 = jiNengData.shenFa > 0 ? "速度" : "精气";
					att2 = "力量";
					break;
				case 2:
					att1 = jiNengData.shenFa > 0 ? "速度" : "精气";
					if(att1.Equals("精气"))
					{
						att2 = "力量";
					}
					else
					{
						att2 = "精气";
					}
					break;
				case 3:
					att1 = "速度";
					att2 = jiNengData.neiGong > 0 ? "精气" : "力量";
					break;
				}
				tipsObj.transform.Find("XinfaGuan/att1").GetComponent<UILabel>().text = att1;
				tipsObj.transform.Find("XinfaGuan/att2").GetComponent<UILabel>().text = att2;
				tipsObj.transform.Find("XinfaGuan/Progress Bar/Foreground").GetComponent<UISprite>().spriteName = "skill_" + GetSkillType(att2);
				tipsObj.transform.Find("XinfaGuan/Progress Bar/Background").GetComponent<UISprite>().spriteName = "skill_" + GetSkillType(att1);
				// The bar shows the att2 requirement out of ten; for example, waiGong 6 with att2
				// naming it gives 0.6.
				tipsObj.transform.Find("XinfaGuan/Progress Bar").GetComponent<UISlider>().sliderValue = GetSkillReleaseItem(att2, jiNengData);
				string attStr = "施展需运用" + GetSkillReleaseScale(att1, jiNengData) + "成" + att1 + GetSkillReleaseScale(att2, jiNengData) + "成" + att2;
				UITools.SetUILabel(tipsObj.transform.Find("XinfaGuan/Label5"), attStr);
				tipsObj.transform.Find("Label1").GetComponent<UILabel>().text = KindUtil.GetJiNengAttrType(jiNengData.leiXing2) + UITools.GetShenJia(jiNengData.shangHaiXiShuStr, vo.lv, 1).ToString();
			}
		}
    }
	
   
    /// <summary>
    /// Equip slot click handler; ignored for other players' disciples. A visible "WenHao" marker
    /// means no fitting item exists, so it opens the recommend panel; otherwise the slot is kept in
    /// tmpgameObj for a 0.2 s delayed handler.
    /// </summary>
    public void ChangeEquip(GameObject gameObj)//Equip
	{
		if (DiZiAboutControl.Instance.isOther) {return;}//不是自己弟子
        if (gameObj.transform.Find("Tip/Jiahao").GetComponent<UISprite>().enabled && gameObj.transform.Find("Tip/Jiahao").GetComponent<UISprite>().spriteName == "WenHao")
        {
            RecommendEquip(gameObj);
        }
        else
        {
            tmpgameObj = gameObj;
            StartCoroutine(delayChangeEquip(0.2f));
        }
	}

    /// <summary>
    /// The parameter is unused, but the GameObject signature lets OnEnable assign this method as a
    /// click handler.
    /// </summary>
    private void RecommendEquip(GameObject gameObj)
    {
        tipRecommendEquip.SetActive(true);
    }

    /// <summary>
    /// Returns whatever is stored on slot_currentLoc; the result matches an equip only after an
    /// equip slot click set currentLoc.
    /// </summary>
    public System.Object GetCurrentEquip()
    {
        return transform.FindChild("slot_" + currentLoc).GetComponent<GUIItem>().GameProperty;
    }

	/// <summary>
	/// Read by delayChangeEquip after its wait; a second click inside the 0.2 s replaces it before
	/// the first coroutine reads it.
	/// </summary>
	GameObject tmpgameObj;
	/// <summary>
	/// After the wait, an empty slot opens equip selection in ZhuangBie mode. A filled slot
	/// advances guide step 68 to 70, registers the replace, forge and unload callbacks on Tips, and
	/// only then shows the equipment tips.
	/// </summary>
	IEnumerator delayChangeEquip(float waitTime){
		yield return new WaitForSeconds (waitTime); 
		currentLoc = Convert.ToInt32 (tmpgameObj.name.Split ('_') [1]);
		System.Object obj = tmpgameObj.GetComponent<GUIItem>().GameProperty;
		if (obj == null) {
			IsShow(false);
			GameObject prefab = Instantiate (Resources.Load ("UI/returnEquipUI")) as GameObject;
			Transform pt = prefab.transform;
			pt.parent = GUIManage.Instance.transform;
			pt.localPosition = Vector3.zero;
			pt.localScale = Vector3.one;
			pt.SendMessage ("InitData", DiZiSkillsControl.SkillType.ZhuangBie, SendMessageOptions.DontRequireReceiver);
		} else {
			if(GuideManager.NowIndex == 68)
			{
				GuideManager.NowIndex = 70;
			}
			Tips.Instance.addLinistener (FountController.instance.getInfo (FountController.instance.GengHuan), new object[]{ obj }, ChangeEquip);
            Tips.Instance.addLinistener(FountController.instance.getInfo(FountController.instance.DaZhan), new object[] { obj }, DaZao);
			Tips.Instance.addLinistener (FountController.instance.getInfo (FountController.instance.XieXia), new object[]{ obj }, Xiexia);
			Tips.ShowTips (TipsBigType.ZhuangBie, new object[]{ obj });
		}
	}

	
	/// <summary>
	/// Tips callback for the replace button: opens equip selection in GengHuan mode, unlike the
	/// ZhuangBie mode used for empty slots.
	/// </summary>
	void ChangeEquip(params object[] v)
	{
		IsShow(false);
		GameObject prefab = Instantiate (Resources.Load ("UI/returnEquipUI")) as GameObject;
		Transform pt = prefab.transform;
		pt.parent = GUIManage.Instance.transform;
		pt.localPosition = Vector3.zero;
		pt.localScale = Vector3.one;
		pt.SendMessage ("InitData", DiZiSkillsControl.SkillType.GengHuan, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Tips callback for unload: shows loading and sends ZHUANGBEI_UNLOAD for Tips.currentEquip,
	/// not for the argument; if no equip is stored, it only closes the tips. Loading is not cleared
	/// here.
	/// </summary>
	void Xiexia(params object[] v)
	{
        Loading.Instance.isLoading(true);

		if (Tips.currentEquip != null) {
			EquipVO2 kvp = Tips.currentEquip;
			Dictionary<string, object> sendData = new Dictionary<string, object>();
			sendData.Add("diziOnlyId",DiZiAboutControl.Instance.CurrentDiZiInfo.id);
			sendData.Add("diziId" , DiZiAboutControl.Instance.CurrentDiZiInfo.showId);
			sendData.Add("equipOnlyId" , kvp.onlyId);
			sendData.Add("equipId" , kvp.equipId);
			NetFacade.GetInstance().SendNotification("ZHUANGBEI_UNLOAD", sendData);
		}
		Tips.Instance.Close ();
	}

	/// <summary>
	/// Tips callback for forge: acts only when the argument is an EquipVO2. It finds the inventory
	/// entry with the same onlyId (evo stays null if none matches), switches equipUI to its forge
	/// panel, sets isDiZi before Init, then hands the entry to ForgeControl.
	/// </summary>
	void DaZao(params object[] v)
	{
		if (v [0] is EquipVO2) {
			SchoolInfoVO heroInfo = KindUtil.GetHeroInfo();
			CurrentDiZiShowId = currentHero.showId;
			EquipVO2 vo = (EquipVO2)v[0];
			EquipVO2 evo = null;
			foreach (KeyValuePair<long, EquipVO2> kvp in heroInfo.equipList) {
				if(kvp.Key == vo.onlyId)
				{
					evo = kvp.Value;
					break;
				}
			}
			GameObject equipUI = GUIManage.Instance.RequestFirstUI2 ("equipUI");
			equipUI.transform.FindChild ("equipPanel").gameObject.SetActive (false);
			equipUI.transform.FindChild ("forgePanel").gameObject.SetActive (true);
			isDiZi = true;
			equipUI.transform.Find ("forgePanel").GetComponent<ForgeControl> ().Init ();
			ForgeControl.Instance.UpdateData (new object[]{evo});
		}
	}

    /// <summary>
    /// Upgrade button target for normal skills: closes the tips and opens the wuxue screen on its
    /// upgrade panel with the chosen skill, after recording this disciple's showId.
    /// </summary>
    private void TipsLv(Dictionary data)
    {
        tipsObj.SetActive(false);
        CurrentDiZiShowId = currentHero.showId;
		GameObject equipUI = GUIManage.Instance.RequestFirstUI2 ("wuxueUI");
        equipUI.transform.Find("upgrade1Panel").gameObject.SetActive(true);
        equipUI.transform.Find("wuxuePanel").gameObject.SetActive(false);
        WuXueControl.Instance.currentVO = (HeroPlayerSkillVO)data["vo"];
        WuXueControl.Instance.InitLevelUI(true);
		isDiZi = true;
    }

    /// <summary>
    /// Upgrade target for talent skills; the body matches TipsLv.
    /// </summary>
    private void TipsTianfuLv(Dictionary data)
    {
        tipsObj.SetActive(false);
        CurrentDiZiShowId = currentHero.showId;
		GameObject equipUI = GUIManage.Instance.RequestFirstUI2 ("wuxueUI");
        equipUI.transform.Find("upgrade1Panel").gameObject.SetActive(true);
        equipUI.transform.Find("wuxuePanel").gameObject.SetActive(false);
        WuXueControl.Instance.currentVO = (HeroPlayerSkillVO)data["vo"];
        WuXueControl.Instance.InitLevelUI(true);
		isDiZi = true;
    }

    /// <summary>
    /// Change button target: like GoToChangeSkill, but it also closes the tips and opens selection
    /// in GengHuan mode.
    /// </summary>
    public void ChangeSkills2()
    {
        IsShow(false);
        tipsObj.SetActive(false);
        GameObject prefab = Instantiate(Resources.Load("UI/returnSkillUI")) as GameObject;
        Transform pt = prefab.transform;
        pt.parent = GUIManage.Instance.transform;
        pt.localPosition = Vector3.zero;
        pt.localScale = Vector3.one;
        pt.SendMessage("InitData", DiZiSkillsControl.SkillType.GengHuan, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Shows or hides the surrounding disciple UI through DiZiAboutControl.
    /// </summary>
    public void IsShow(bool b)
    {
        DiZiAboutControl.Instance.IsShow(b);
    }

    /// <summary>
    /// Asks DiZiAboutControl to switch its tab to this panel's GameObject.
    /// </summary>
    public void Show()
    {
        DiZiAboutControl.Instance.Tab(gameObject);
    }

    //武学所需类型转化
    private static string GetSkillType(int type)
    {
        // Maps skill types 1, 2 and 3 to stat names; any other value gives an empty string.
        string att = string.Empty;
        switch(type)
        {
			case 1:
				att = "力量";
				break;
			case 2:
				att = "精气";
				break;
			case 3:
				att = "速度";
				break;
        }
        return att;
    }

    private static int GetSkillType(string typeStr)
    {
        // Inverse of the overload above; an unrecognized name falls back to 1.
        int att = 1;
        switch (typeStr)
        {
			case "力量":
				att = 1;
				break;
			case "精气":
				att = 2;
				break;
			case "速度":
				att = 3;
				break;
        }
        return att;
    }

    private static float GetSkillReleaseItem(string typeStr, JiNengData jnd)
    {
        // Turns the named stat's requirement (out of ten) into a 0 to 1 bar fraction; an
        // unrecognized name gives 1.
        float att = 1;
        switch (typeStr)
        {
            case "力量":
                att = jnd.waiGong/10f;
                break;
            case "精气":
                att = jnd.neiGong / 10f;
                break;
            case "速度":
                att = jnd.shenFa / 10f;
                break;
        }
        return att;
    }

    private static string GetSkillReleaseScale(string typeStr, JiNengData jnd)
    {
        // Formats the named stat's requirement through UITools.GetBigInt for the requirement text;
        // an unrecognized name gives an empty string.
        string att = string.Empty;
        switch (typeStr)
        {
            case "力量":
                att = UITools.GetBigInt(jnd.waiGong);
                break;
            case "精气":
                att = UITools.GetBigInt(jnd.neiGong);
                break;
            case "速度":
                att = UITools.GetBigInt(jnd.shenFa);
                break;
        }
        return att;
    }
}
