/*
 * Builds a skill-picking screen for the disciple currently selected in DiZiAboutControl.
 * InitData(SkillType) stores the mode and calls UpdateData. UpdateData gathers the player's skills
 * that are not already on that disciple and orders them by quality into an overall list plus four
 * lists split by leiXing1. It then marks every panel stale and redraws the current tab. Each tab
 * is shown by one of four paged panelContoler instances, which call back into setdata to build
 * item cells and into sort to order group objects. Item, tab and tips buttons send NGUI messages
 * to this object; equipping sends a "ZHUANGBEI_WUXUE" notification and returns to the disciple
 * panel. Awake must run before UpdateData, because it creates the controllers and the flags that
 * UpdateData writes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using game.model.vo;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using System.Linq;
using game.facade.net;
using game.facade.data;

/// <summary>
/// Lists the skills that can go on the current disciple, in one of two modes, and routes button
/// messages from its cells and tips panel.
/// </summary>
public class DiZiSkillsControl : GUIControl {
	
	/// <summary>
	/// Selects which action button each cell and the tips panel shows: ZhuangBie shows ButtonEquip
	/// and GengHuan shows ButtonChange.
	/// </summary>
	public enum SkillType{
		ZhuangBie,
		GengHuan
	}
	
	/// <summary>
	/// Mode set by InitData(SkillType); setdata and ClickTips read it to choose which button to
	/// show.
	/// </summary>
	private SkillType st;
	
	// 存放按钮Transform 
	private List<Transform> list = new List <Transform >();
	
	// 显示标签面板
	private List<panelContoler<HeroPlayerSkillVO>> allWuXuePanlesControlers = new List<panelContoler<HeroPlayerSkillVO>>();
	// 所有技能数据,按品质排序
	private List<List<HeroPlayerSkillVO>> allSkilldatas = new List<List<HeroPlayerSkillVO>>();
	// 是否需要更新的标记
	private List<bool> needUpdateFlag = new List<bool>();
	// 当前显示的数据标签的类型
	private int currentType = 1;
	
	public GameObject tipsObj;
	/// <summary>
	/// Assigned in InitData, not Awake, so Instance stays null until InitData has been called.
	/// </summary>
	private static DiZiSkillsControl dzsc ;
	public static DiZiSkillsControl Instance{
		 get{
			return dzsc;
		}
	}

	/// <summary>
	/// Entry point for callers: keep the order, since UpdateData and setdata depend on st being set
	/// first.
	/// </summary>
	public void InitData(SkillType st){
		dzsc = this;
		this.st = st;
		UpdateData();
	}
	
	
	protected override void InitData ()
	{
	}
	
	/// <summary>
	/// Creates one controller per tab from the children DraggablePanel1..4 and Pages1..4, and a
	/// matching stale flag for each, so both lists end up with four entries at indices 0..3.
	/// </summary>
	void Awake() {
		allWuXuePanlesControlers.Clear();
	
		for(int i=1;i<5;i++){
			UIGrid grid = transform.Find("DraggablePanel"+i+"/UIGrid").GetComponent<UIGrid>();
			UIDraggablePanel gragablePanel = transform.Find("DraggablePanel"+i).GetComponent<UIDraggablePanel>();
			UILabel pages = transform.Find("Pages"+i).GetComponent<UILabel>();
			
			if(grid == null || gragablePanel == null || pages == null){
				Debug.LogError("数据为空！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！");
			}
			
			// setdata fills cells when the controller needs items, and sort orders group objects
			// by their numeric suffix.
			allWuXuePanlesControlers.Add (new panelContoler<HeroPlayerSkillVO>(gragablePanel,grid,pages,setdata,new UIGrid.SortByCustom(sort)));
			needUpdateFlag.Add (false);
		}
		
		Debug.LogError("获得面板 和 数据 完毕");
	}

	/// <summary>
	/// Advances only the controllers whose list has been initialised by a show call.
	/// </summary>
	void Update() {
		for(int i=0;i<allWuXuePanlesControlers.Count;i++){
			if(allWuXuePanlesControlers[i].ListHadInit){
				allWuXuePanlesControlers[i].update();
			}
		}
	}
	
	/**
	 * 每次UI刷新都重新从数据中获得一个存储技能信息的数组 字典,将其交给panel控制器控制
	 * @param type 		哪种技能类型
	 * @param show 		是否显示
	 * 
	 * */
	private void showWuxuePanel(int type,bool show){
		// type is an index into allSkilldatas, where 1..4 are the per-type lists; the controller
		// and flag lists use type-1, so type 1 maps to panel 0.
		currentType = type;
		List<HeroPlayerSkillVO> skillsData = allSkilldatas[type];
		
		if(needUpdateFlag[type-1]){
			Debug.LogError("type:"+type+"需要更新");
		}
			
		// The stale flag is passed so the controller can rebuild from the fresh list, and it is
		// cleared afterwards so later tab switches reuse the built cells.
		panelContoler<HeroPlayerSkillVO>.show(allWuXuePanlesControlers,type-1,show,ref skillsData,needUpdateFlag[type-1]);
		
		if(needUpdateFlag[type-1]){
			needUpdateFlag[type-1] = false;
		}
	}
	
	/**
	 * 技能列表格子  
	 * 必须实现为固定的面板格子格式
	 * 输入的数据可能为一个字典什么的，只要有根据数据类型制作相应面板的方法即可
	 * 
	 * 面板格子的GameProperty 赋值必须为联系数据与面板的那个数据类型
	 * */
	private void setdata(ref List<HeroPlayerSkillVO> datas,int begain,int end,ref UIGrid grid,ref LinkedList<Transform> pages,bool IsAddFromTail){
		Debug.LogError("setdata(ref List<HeroPlayerSkillVO> 111111111111111111");
		Transform tmp;
		// Items are packed four per group object. i/4 is integer division, so for i = 5 the cell
		// goes to skillGroup_1, slot Item_1 and BgTexture_1.
		for(int i = begain;i<end;i++){
			int currentGroup = Mathf.CeilToInt(i/4);
			tmp = grid.transform.Find("skillGroup_"+currentGroup);
			// 不存在 就制造
			if(tmp == null){
				tmp = ((GameObject)GameObject.Instantiate(Resources.Load("UI/DiZi/skillGroup"))).transform;
				tmp.parent = grid.transform;
				tmp.localPosition = Vector3.zero;
				tmp.localRotation = Quaternion.identity;
				tmp.localScale = Vector3.one;
				
				tmp.name = "skillGroup_"+i/4;
				if(IsAddFromTail){
					pages.AddLast(tmp);
				}else{
					pages.AddFirst(tmp);
				}
			}
		
			// The background placeholder for this slot is hidden and the item cell is shown, so a
			// slot looks empty until data fills it.
			tmp.Find("BgTexture_"+i%4).gameObject.SetActive(false);
			// 数据
			HeroPlayerSkillVO hpsvo = datas[i];
						
			Transform go = tmp.Find("Item_"+i%4);
			go.gameObject.SetActive(true);
			// GameProperty links the cell to its skill; ClickTips and ChangeSkill read it back
			// from the clicked object or its parent.
			go.GetComponent<GUIItem>().GameProperty = hpsvo;
			go.GetComponent<UIButtonMessage>().target = gameObject;
			
			// An empty or null diZiStr means the skill is not equipped: the label takes that empty
			// value and the equipped marker sprite is hidden.
			if(hpsvo.diZiStr == null || hpsvo.diZiStr.Equals(string.Empty)){
				UITools.SetUILabel(go.FindChild("LabelEquip"),hpsvo.diZiStr);
				go.FindChild("Sprite (zhuangbei016)").GetComponent<UISprite>().enabled = false;
			}else{
				UITools.SetUILabel(go.FindChild("LabelEquip"),"装备于" + hpsvo.diZiStr);
				go.FindChild("Sprite (zhuangbei016)").GetComponent<UISprite>().enabled = true;
			}
						
			if(st == SkillType.GengHuan){
				go.FindChild("ButtonEquip").gameObject.SetActive(false);
				go.FindChild("ButtonChange").GetComponent<UIButtonMessage>().target = gameObject;
			}else{
				go.FindChild("ButtonChange").gameObject.SetActive(false);
				go.FindChild("ButtonEquip").GetComponent<UIButtonMessage>().target = gameObject;
			}
			
			JiNengData jnd = JiNengConfigData.getSelf().getWuXueData(hpsvo.orderId);
			
			UITools.SetUILabel3(go.FindChild("LabelName"),jnd.name,jnd.pingZhi);
			
			UITools.SetUILabel(go.FindChild("LabelLevel"),hpsvo.lv+"级");
			UITools.SetUISprite2(go.FindChild("Sprite (20)"),jnd.pingZhi);
			
			WuXueControl.SetWuXueType1 (go.FindChild("equipCao/Sprite (zhuangbei009)"),jnd.leiXing1);
			
			string s= WuXueControl.GetWuXueType (jnd.leiXing2);
			// A damage coefficient of "-1" marks a skill that shows an attribute bonus instead.
			// shuXingJiaCheng is split on ':' into an attribute key, looked up in
			// ShuXingJianSuoConfigData, and a value. The value is scaled by level, multiplied by
			// 100 with a "%" suffix when the attribute is a percentage.
			if(jnd.shangHaiXiShuStr.Equals("-1")){
				// 心法或者关卡技
				// 先解析
				string[] jiachengArr =jnd.shuXingJiaCheng.Split(':');
				ShuXingJianSuoData data = ShuXingJianSuoConfigData.getSelf().data[jiachengArr[0]];
				s = data.show;
				s += "+"+UITools.GetShenJia(jiachengArr[1],hpsvo.lv,data.isPer?100:1)+(data.isPer?"%":string.Empty);
			}else{
				s += UITools.GetShenJia(jnd.shangHaiXiShuStr,hpsvo.lv,1);
			}
			
			UITools.SetUILabel(go.FindChild("Label1"),s);			
						
			UITools.SetUITexture(go.FindChild("equipCao/Texture"),"Icons/icon/"+jnd.tuBiao);			
			UITools.SetUISprite(go.FindChild("equipCao/Sprite (MPXX0039)"),jnd.pingZhi);
			
			UITools.SetUILabel(go.FindChild("LabelNumber2"),hpsvo.shenjia.ToString());
			UITools.SetUILabel(go.FindChild("LabelNumber1"),jnd.zhenQiZhanYong.ToString());
		
			// Every cell filled here is appended, so repeated fills add the same transform again.
			list.Add(go);
		}
	}
	
	/// <summary>
	/// Orders by the integer after the first '_' in the name: "skillGroup_2" sorts before
	/// "skillGroup_10". A name without '_' gets -1 and sorts first. A non-numeric suffix makes
	/// Convert.ToInt32 throw.
	/// </summary>
	private int SortByName(Transform a, Transform b)
    {
        string namea = a.name;
        string[] asplits = namea.Split('_');
        int a_g_n = -1;
        if (asplits != null && asplits.Length > 1)
        {
            a_g_n = Convert.ToInt32(asplits[1]);
        }
        string nameb = b.name;
        string[] bsplits = nameb.Split('_');
        int b_g_n = -1;
        if (bsplits != null && bsplits.Length > 1)
        {
            b_g_n = Convert.ToInt32(bsplits[1]);
        }

        return a_g_n.CompareTo(b_g_n);
    }
	
	// 按技能组名称中的序号排序
	private List<Transform> sort(ref List<Transform> tranforms)
    {
        tranforms.Sort(new System.Comparison<Transform>(SortByName));
        return tranforms;
    }
	
	/**
	 * 品质排序
	 * 
	 * */
	private int sortSkill(HeroPlayerSkillVO skill1,HeroPlayerSkillVO skill2){
		JiNengData data1 = JiNengConfigData.getSelf().getWuXueData(skill1.orderId);
		JiNengData data2 = JiNengConfigData.getSelf().getWuXueData(skill2.orderId);
		
		return data2.pingZhi.CompareTo(data1.pingZhi);
	}
	
	/// <summary>
	/// Rebuilds allSkilldatas as index 0 for all candidates and indices 1..4 for the leiXing1
	/// groups, replacing any previous contents.
	/// </summary>
	private void getTheData(){
		
		SchoolInfoVO vo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
		
		List<HeroPlayerSkillVO> data = new List<HeroPlayerSkillVO>();
		List<HeroPlayerSkillVO> inherit = new List<HeroPlayerSkillVO>();
		List<HeroPlayerSkillVO> inheritEquipToDiZi = new List<HeroPlayerSkillVO>();
		List<HeroPlayerSkillVO> type1List = new List<HeroPlayerSkillVO>();
		List<HeroPlayerSkillVO> type2List = new List<HeroPlayerSkillVO>();
		List<HeroPlayerSkillVO> type3List = new List<HeroPlayerSkillVO>();
		List<HeroPlayerSkillVO> type4List = new List<HeroPlayerSkillVO>();
		
		List<int> showId = new List<int>();
		// The current disciple's entry in diZiList is keyed by its showId. The orderIds of its
		// skills are collected so that skills already on it are left out.
		foreach(HeroPlayerSkillVO hpsv in vo.diZiList[DiZiAboutControl.Instance.CurrentDiZiInfo.showId].skill){
			showId.Add(hpsv.orderId);
		}
		
		foreach(HeroPlayerSkillVO hpsv in vo.skillList){
			if(!showId.Contains(hpsv.orderId)){
				// This is an exact comparison with string.Empty, so a null diZiStr lands in
				// inheritEquipToDiZi with the skills equipped elsewhere.
				if(hpsv.diZiStr == string.Empty){
					inherit.Add(hpsv);
				}else{
					inheritEquipToDiZi.Add(hpsv);
				}
			}
		}
		
		inheritEquipToDiZi.Sort(sortSkill);
		inherit.Sort(sortSkill);
		
		// Skills equipped on other disciples come first and unequipped ones second, each group
		// already sorted by quality, so the per-type lists below keep this order.
		data.AddRange(inheritEquipToDiZi); // 已装备的
		data.AddRange(inherit); // 传承
		
		allSkilldatas.Clear();
		allSkilldatas.Add(data);
		// 分类
		for(int i = 0;i < data.Count;i++){
			// A leiXing1 outside 1..4 keeps the skill in the overall list but in none of the tab
			// lists.
			int zhonglei = JiNengConfigData.getSelf().getWuXueData(data[i].orderId).leiXing1;
			
			if(zhonglei == 1){
				type1List.Add(data[i]);
			}
			if(zhonglei == 2){
				type2List.Add(data[i]);
			}
			if(zhonglei == 3){
				type3List.Add(data[i]);
			}
			if(zhonglei == 4){
				type4List.Add(data[i]);
			}
		}
		allSkilldatas.Add(type1List);
		allSkilldatas.Add(type2List);
		allSkilldatas.Add(type3List);
		allSkilldatas.Add(type4List);
	}
	
	public override void UpdateData (params object[] v)
	{
		getTheData();
		// Marks all four panels stale, so each tab rebuilds once from the new lists the next time
		// it is shown.
		for(int i=0;i<4;i++){
			needUpdateFlag[i] = true;
		}
		showWuxuePanel(currentType,true);
	}	
	// 处理左侧标签按钮的单击
	void Tab(GameObject gameObj){
		// The tab button's GameObject name must be the tab number "1".."4"; any other name makes
		// Convert.ToInt32 throw or indexes outside the lists.
		showWuxuePanel(Convert.ToInt32(gameObj.name),true);
	}
	
	// 处理弟子技能中附加技能项目中 替换按钮
	void ChangeSkill(GameObject gameObj){
		// The clicked button is a direct child of the object holding GUIItem. This holds for item
		// cells and for the tips panel, whose GameProperty ClickTips sets, so one handler serves
		// both.
		HeroPlayerSkillVO vo = (HeroPlayerSkillVO)gameObj.transform.parent.GetComponent<GUIItem>().GameProperty;
		
		Dictionary<string,object> diZiSkillNotice = new Dictionary<string, object>();
		
		// The notice carries the disciple's unique id and model id, the slot chosen in
		// DiZiAboutControl, and the skill's unique id and config id.
		diZiSkillNotice.Add("diziOnlyId",DiZiAboutControl.Instance.CurrentDiZiInfo.id);
		diZiSkillNotice.Add("diziId",DiZiAboutControl.Instance.CurrentDiZiInfo.showId); // 	哪个弟子，模型id
		diZiSkillNotice.Add("skillLoc",DiZiAboutControl.Instance.CurrentLoc); // 	 替换的武学的位置
		diZiSkillNotice.Add("skillOnlyId",vo.skillId); // 哪个技能替换上去
		diZiSkillNotice.Add("skillId",vo.orderId); // 哪个技能替换上去
		
		NetFacade.GetInstance().SendNotification("ZHUANGBEI_WUXUE",diZiSkillNotice);
		Back();
	}
	
	/// <summary>
	/// Unlike Back, closing also destroys the disciple panel and returns to the main UI.
	/// </summary>
	protected override void Close ()
	{
		// 销毁自己
		NGUITools.Destroy(this.gameObject);
		NGUITools.Destroy(DiZiAboutControl.Instance.gameObject);
		GUIManage.Instance.showMainUI();
	}
	
	/// <summary>
	/// Used after a skill is chosen, so the disciple panel is shown again instead of the main UI.
	/// </summary>
	private void Back(){
		// 销毁自己
		NGUITools.Destroy(this.gameObject);
		// 显示弟子pannel
		DiZiAboutControl.Instance.IsShow(true);
	}
	
	void ClickTips(GameObject gameObj){
		
		// Here the clicked object itself carries GUIItem, unlike the button handlers that read it
		// from the parent.
		HeroPlayerSkillVO data = (HeroPlayerSkillVO)gameObj.GetComponent<GUIItem>().GameProperty;
		
		ShowJiNeng(data);
		
		if(st == SkillType.ZhuangBie){
			tipsObj.transform.FindChild("ButtonChange").gameObject.SetActive(false);
			tipsObj.transform.FindChild("ButtonEquip").gameObject.SetActive(true);
		}else{
			tipsObj.transform.FindChild("ButtonChange").gameObject.SetActive(true);
			tipsObj.transform.FindChild("ButtonEquip").gameObject.SetActive(false);
		}
		
		// Copies the skill onto the tips panel so that its Change and Equip buttons reach
		// ChangeSkill with the same data.
		tipsObj.GetComponent<GUIItem>().GameProperty = data;
		tipsObj.SetActive(true);
	}
	
	private void ShowJiNeng(HeroPlayerSkillVO vo){
	    GameObject pannel = tipsObj;
        
        JiNengData jnd = JiNengConfigData.getSelf().dataDic[vo.orderId];
        
        Debug.LogError("shuxing>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>1111111");
		
        // The quality colour prefix is closed by NGUI's "[-]" tag. Skills with pingZhi above 1 get
        // a white outline and the rest a black one.
        pannel.transform.Find("LabelName").GetComponent<UILabel>().text = KindUtil.getQualityColor(jnd.pingZhi) + jnd.name + "[-]";
        if(jnd.pingZhi > 1){
            pannel.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.white;
        }else{
            pannel.transform.Find("LabelName").GetComponent<UILabel>().effectColor = Color.black;
        }
        pannel.transform.Find("slot1/Texture").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/icon/"+jnd.tuBiao);
        pannel.transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName(jnd.pingZhi);
        
        WuXueControl.SetWuXueType1(pannel.transform.Find("Sprite (68)"),jnd.leiXing1);
        
        pannel.transform.Find("slot1/Sprite (MPXX0039)").GetComponent<UISprite>().spriteName = ""+KindUtil.getQualityTexture(jnd.pingZhi);
		
        pannel.transform.Find("Label2").GetComponent<UILabel>().text =vo.lv.ToString();
        pannel.transform.Find("Label3").GetComponent<UILabel>().text = vo.shenjia.ToString();
        pannel.transform.Find("Label4").GetComponent<UILabel>().text = jnd.zhenQiZhanYong+"";
        
		pannel.transform.Find("Label6").GetComponent<UILabel>().text = jnd.miaoShu;
		
		// For leiXing1 4, the requirement section is hidden and Label1 shows the attribute bonus
		// parsed from shuXingJiaCheng, as in setdata.
		if(jnd.leiXing1 == 4){
			// 心法、关卡技
			pannel.transform.Find("XinfaGuan/Label5").gameObject.SetActive(false);
			pannel.transform.Find("XinfaGuan/att1").gameObject.SetActive(false);
			pannel.transform.Find("XinfaGuan/att2").gameObject.SetActive(false);
			pannel.transform.Find("XinfaGuan/Progress Bar").gameObject.SetActive(false);
			
			string[] jiachengArr =jnd.shuXingJiaCheng.Split(':');
			ShuXingJianSuoData data = ShuXingJianSuoConfigData.getSelf().data[jiachengArr[0].ToString()];
			pannel.transform.Find("Label1").GetComponent<UILabel>().text = data.show+"+"+UITools.GetShenJia(jiachengArr[1],vo.lv,data.isPer?100:1)+(data.isPer?"%":string.Empty);
			
		}else{
			UITools.SetUILabel(pannel.transform.Find("Label1"),WuXueControl.GetWuXueType(jnd.leiXing2) + UITools.GetShenJia(jnd.shangHaiXiShuStr,vo.lv,1));
			// If any single attribute requirement equals 10, the skill needs only one attribute:
			// the bar is full and labelled by leiXing1.
			if(jnd.shenFa == 10 || jnd.waiGong == 10 || jnd.neiGong == 10){
				pannel.transform.Find("XinfaGuan/Label5").gameObject.SetActive(true);
				pannel.transform.Find("XinfaGuan/att1").gameObject.SetActive(true);
				pannel.transform.Find("XinfaGuan/att2").gameObject.SetActive(true);
				pannel.transform.Find("XinfaGuan/Progress Bar").gameObject.SetActive(true);
				
				pannel.transform.Find("XinfaGuan/att2").GetComponent<UILabel>().text = GetSkillType(jnd.leiXing1);
				pannel.transform.Find("XinfaGuan/att1").GetComponent<UILabel>().text = "";
				pannel.transform.Find("XinfaGuan/Progress Bar/Foreground").GetComponent<UISprite>().spriteName = "skill_"+jnd.leiXing1;
				pannel.transform.Find("XinfaGuan/Progress Bar").GetComponent<UISlider>().sliderValue = 1;
				
				string text = "施展需运用十成" + GetSkillType(jnd.leiXing1);
				
				UITools.SetUILabel(pannel.transform.Find("XinfaGuan/Label5"),text);
				
			}else{
				pannel.transform.Find("XinfaGuan/Label5").gameObject.SetActive(true);
				pannel.transform.Find("XinfaGuan/att1").gameObject.SetActive(true);
				pannel.transform.Find("XinfaGuan/att2").gameObject.SetActive(true);
				pannel.transform.Find("XinfaGuan/Progress Bar").gameObject.SetActive(true);
				
				// gx and gy are the two required attributes. For example, leiXing1 1 with shenFa 4
				// and waiGong 6 gives speed and strength; the bar value is 6/10 = 0.6 and the text
				// uses the scales of 4 and 6. For leiXing1 outside 1..3 both stay empty, and the
				// helpers fall back to type 1 and a full bar.
				string gx="";
				string gy="";
				
				switch(jnd.leiXing1){
				case 1:
					gx = jnd.shenFa>0?"速度":"精气";
					gy = "力量";					
					break;			
				case 2:
					gx = jnd.shenFa>0?"速度":"精气";
					
					if(gx.Equals("精气")){
						gy = "力量";
					}else{
						gy = "精气";
					}
					break;
				case 3:
					gx = "速度";
					gy = jnd.neiGong > 0 ? "精气":"力量";
					break;
				}
				
				pannel.transform.Find("XinfaGuan/att1").GetComponent<UILabel>().text = gy;
				pannel.transform.Find("XinfaGuan/att2").GetComponent<UILabel>().text = gx;
				pannel.transform.Find("XinfaGuan/Progress Bar/Foreground").GetComponent<UISprite>().spriteName = "skill_"+GetSkillType(gy);
				pannel.transform.Find("XinfaGuan/Progress Bar/Background").GetComponent<UISprite>().spriteName = "skill_"+GetSkillType(gx);
				pannel.transform.Find("XinfaGuan/Progress Bar").GetComponent<UISlider>().sliderValue = GetSkillReleaseItem(gy,jnd);
				
				string text = "施展需运用"+GetSkillReleaseScale(gx,jnd)+"成"+gx+GetSkillReleaseScale(gy,jnd)+"成"+gy;
				
				UITools.SetUILabel(pannel.transform.Find("XinfaGuan/Label5"),text);
				// 攻击附加
				
				pannel.transform.Find("Label1").GetComponent<UILabel>().text = KindUtil.GetJiNengAttrType(jnd.leiXing2) + UITools.GetShenJia(jnd.shangHaiXiShuStr,vo.lv,1);
			}
			
		}
	}
	
	/// <summary>
	/// Maps 1, 2 and 3 to the strength, essence and speed labels; any other value gives an empty
	/// string.
	/// </summary>
	private static string GetSkillType(int type){
		string typeStr = string.Empty;
		switch(type){
				case 1:
					typeStr = "力量";					
					break;			
				case 2:
					typeStr = "精气";
					break;
				case 3:
					typeStr = "速度";
					break;
			}
		return typeStr;
	}
	
	/// <summary>
	/// Inverse of the int overload for the three labels; any other string, including empty, maps to
	/// 1.
	/// </summary>
	private static int GetSkillType(string typeStr){
		int type = 1;
		switch(typeStr){
			case "力量":
					type =  1;					
					break;			
			case "精气":
					type = 2;
					break;
			case "速度":
					type = 3;
					break;
			}
		return type;
	}
	
	/// <summary>
	/// Returns the matching requirement (waiGong, neiGong or shenFa) as a fraction of 10, so 10
	/// fills the bar; an unknown label gives 1.
	/// </summary>
	private static float GetSkillReleaseItem(string typeStr,JiNengData jnd){
		float percent = 1f;
		switch(typeStr){
			case "力量":
					percent = jnd.waiGong/10f;					
					break;			
			case "精气":
			percent = jnd.neiGong/10f;					
					break;
			case "速度":
			percent = jnd.shenFa/10f;					
					break;
			}
		return percent;
	}
	
	/// <summary>
	/// Returns the same requirement as UITools.GetBigInt text for the "N成" phrase; an unknown label
	/// gives an empty string.
	/// </summary>
	private static string GetSkillReleaseScale(string typeStr,JiNengData jnd){
		string scale = string.Empty;
		switch(typeStr){
			case "力量":
					scale = UITools.GetBigInt(jnd.waiGong);					
					break;			
			case "精气":
			scale = UITools.GetBigInt(jnd.neiGong);					
					break;
			case "速度":
			scale = UITools.GetBigInt(jnd.shenFa);					
					break;
			}
		return scale;
	}
	
	/// <summary>
	/// Message target for the tips panel's change button; it goes through the same parent lookup as
	/// the cell buttons.
	/// </summary>
	void ChangeDiZiSkill(GameObject gameObj){
		ChangeSkill(gameObj);
	}
	
	void CloseTips(){
		tipsObj.SetActive(false);
	}
	
	
}
