/*
 * Fills the battle result panel from a StartBattleInfo and plays its victory animation. InitData
 * picks one of three layouts by battle type. YongChuang and BuBai write labels and stars directly.
 * On a win, Common sets the stage icon, builds hidden member slots, and starts a chain of tween
 * callbacks: banner, star burst, stars one by one, slot fade-in, then the guide step. On a loss,
 * Common fills up to two suggestion panels whose buttons call methods on this object by name; each
 * of those methods requests another screen and then invokes callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game.util;
using game.model.vo.HeroPlayer;

public class BattleResultControl : MonoBehaviour {
	/// <summary>
	/// Set by InitData and read by the layout methods, so InitData must run before any of them.
	/// </summary>
	private StartBattleInfo _sbi;
	/// <summary>
	/// Victory banner, assigned by InitWinData; showShengliTeXiao does nothing while it is still
	/// null.
	/// </summary>
	private GameObject shengli;
	/// <summary>
	/// Parent of the instantiated member slots, assigned in BuBai or Common before any slot is
	/// added.
	/// </summary>
	private GameObject slotsParent;
	
	/// <summary>
	/// Invoked after a suggestion handler requests its target screen; not invoked when a level
	/// check stops the handler.
	/// </summary>
	public System.Action callback;
	
	private bool needDuiYuanShangZhen;
	private bool xingxingShowed;
	/// <summary>
	/// Checkmarks for earned stars, collected in order by InitWinData and revealed one at a time by
	/// showstarTeXiao.
	/// </summary>
	private List<GameObject> stars=new List<GameObject>();
	/// <summary>
	/// Index in stars of the next star to animate; it only increases, so each star animates once.
	/// </summary>
	private int currentStarIndex;
	/// <summary>
	/// Accumulator shared by every recursive call of getTheUIWidgets, which adds into it and
	/// returns it.
	/// </summary>
	private List<UIWidget> listsUIWidget=new List<UIWidget>();
	public void InitData (StartBattleInfo sbi) {
		_sbi = sbi;

		// Any battle type other than YongChuang or BuBai uses the Common layout.
		if(sbi.battleType==BattleType.YongChuang)
		{
			YongChuang();
		}else if (sbi.battleType == BattleType.BuBai) {
			BuBai();
		
		}else {
			Common();
		}
	}

	/// <summary>
	/// 永创战斗
	/// </summary>
	void YongChuang() {
		YongChuangInfo info=KindUtil.GetHeroInfo().chuang;

		// Turn count over a fixed 5, e.g. 3 turns shows "3/5".
		transform.Find("group/Label2").GetComponent<UILabel>().text=_sbi.battleTurnStack.Count+"/5";


		if (_sbi.isWin)
		{
			// The multiplier is 3 minus the stage "index", e.g. index 1 gives chuang 2 and the
			// label "X2".
			int chuang=3-Convert.ToInt16((_sbi.gqData as Dictionary<object, object>)["index"]);
			// The texture name comes from KindUtil.GetBattleType, using 4 when isJueZhan is set
			// and starLv otherwise.
			transform.Find("type").GetComponent<UITexture>().mainTexture = Resources.Load("roleShow/" + KindUtil.GetBattleType(_sbi.isJueZhan?4:_sbi.starLv)) as Texture2D;
			transform.Find("group/BeiShu").GetComponent<UILabel>().text = "X"+chuang;
			//如果不能再加分数
			if (KindUtil.GetHeroInfo().chuang.shengYuGetAttr <= 0)
			{
				transform.Find("group/Label5").gameObject.SetActive(false);
				transform.Find("group/attrGuan").gameObject.SetActive(false);
			}else 
			{
				transform.Find("group/attrGuan").GetComponent<UILabel>().text =""+KindUtil.GetHeroInfo().chuang.shengYuGetAttr;
			}
			// The award row is hidden the same way when shengYuGetAward is zero or less.
			if (KindUtil.GetHeroInfo().chuang.shengYuGetAward <= 0)
			{
				transform.Find("group/Label6").gameObject.SetActive(false);
				transform.Find("group/awardGuan").gameObject.SetActive(false);
			}else 
			{
				transform.Find("group/awardGuan").GetComponent<UILabel>().text = ""+KindUtil.GetHeroInfo().chuang.shengYuGetAward;
			}
			// Stars 1 to 3 in both groups show once starLv reaches their number.
			for(int i=1;i<=3;i++)
			{
				transform.Find("group/StarGroup1/"+i).gameObject.SetActive(_sbi.starLv>=i);
				transform.Find("group/StarGroup2/d"+i).gameObject.SetActive(_sbi.starLv >= i);
			}

			// Nine small stars light up to starLv times the multiplier, e.g. starLv 3 and chuang 2
			// light a1 to a6.
			for(int i=1;i<=9;i++)
			{
				transform.Find("group/StarGroup2/a" + i).gameObject.SetActive(_sbi.starLv*chuang >= i);
			}
		}else {
			//如果不能再加分数
			if (info.maxChuang == info.yiChuang)
			{
				transform.Find("group/attrGuan").GetComponent<UILabel>().text = "";
			}else 
			{
				transform.Find("group/attrGuan").GetComponent<UILabel>().text ="本队今日还可以打[238e23]"+(info.maxChuang-info.yiChuang)+"[-]场";
			}
			if (info.paiMing == 0)
			{
				transform.Find("group/awardGuan").GetComponent<UILabel>().text = "";
			}else
			{
				transform.Find("group/awardGuan").GetComponent<UILabel>().text = "当前排名[238e23]"+info.paiMing+"[-]名";
			}
		}

	}

	/// <summary>
	/// 捕白的战斗
	/// </summary>
	void BuBai() {
		// Only a win swaps backgrounds and texts; a loss keeps the prefab's defaults.
		if (_sbi.isWin) {
			transform.Find("SuccessBack").gameObject.SetActive(true);
			transform.Find("FailureBack").gameObject.SetActive(false);
			transform.Find("LabelY").GetComponent<UILabel>().text = "击杀BOSS";
			transform.Find("Sprite (dasheng)").GetComponent<UISprite>().spriteName = "xiansheng";
		}
		
		transform.Find("huihe").GetComponent<UILabel>().text = _sbi.battleTurnStack.Count.ToString()+"/5";
		transform.Find("shanghai").GetComponent<UILabel>().text = "+" + _sbi.exp;
		// money == -1 hides the rank label and its caption and shows wupaiming; any other value is
		// written as the rank.
		if (_sbi.money == -1) {
			transform.Find("paiming").gameObject.SetActive(false);
			transform.Find("LabelX").gameObject.SetActive(false);
			transform.Find("wupaiming").gameObject.SetActive(true);
		} else 
		{
			transform.Find("paiming").GetComponent<UILabel>().text=_sbi.money.ToString();
		}

		// Only members with loc > 0 get a slot, and i counts just those members.
		Dictionary<int,HeroPlayerInfoVO> vos= KindUtil.GetHeroInfo().diZiList;

		int i = 0;
		
		slotsParent = transform.Find("slot").gameObject;
		foreach (KeyValuePair<int,HeroPlayerInfoVO>  item in  vos) {
			if (item.Value.loc > 0) {
				GameObject obj = Instantiate(Resources.Load("UI/element/Slot1")) as GameObject;
				obj.transform.parent = slotsParent.transform;
				obj.transform.localScale = Vector3.one;
				// Slots form a grid three wide, 300 apart and 110 lower per row from y 55, e.g.
				// the fifth slot (i = 4) lands at (300, -55).
				obj.transform.localPosition = new Vector3(i % 3 * 300, 55 + -110 * (Convert.ToInt16(Math.Floor((double)i / 3))), 0);
				DiZiData data = DiZiCofigData.getSelf().dataDic[item.Value.showId];
				// The level-up marker shows when _sbi.diZiLv has an entry for this member's key.
				obj.transform.Find("hasLvUp").gameObject.SetActive(_sbi.diZiLv.ContainsKey(item.Key));
				string showId = DiZiCofigData.getSelf().dataDic[item.Value.showId].showId;
				
				SetUISprite(obj.transform.Find("pinzhi"),data.quality);
				obj.transform.Find("show").GetComponent<UITexture>().mainTexture = Resources.Load("role/" + showId + "/" + showId + "_touxiang") as Texture2D;
				obj.transform.Find("exp").GetComponent<UILabel>().text = "+" + _sbi.diZiExp;
				obj.transform.Find("level").GetComponent<UILabel>().text = "" + item.Value.lv;
				UILabel label = obj.transform.Find("name").GetComponent<UILabel>();
				label.text = KindUtil.getQualityColor(data.quality)+data.name+ "[-]";
				// Names above quality 1 get a white outline colour, the rest black.
				if (data.quality > 1)
				{
					label.effectColor = Color.white;
				}else 
				{
					label.effectColor = Color.black;
				}
				i++;
			}
		}
	}

	void Common() {
		// The stage icon prefab is named by the big stage's fuBenIcon; its atlas and sprite name
		// are copied onto Back/show.
		if (_sbi.gqData != null) {
			UISprite sprite = (Resources.Load("Icons/scene/"+DaGuanQiaConfigData.getSelf().getDaGuanQiaData(Convert.ToInt32((_sbi.gqData as Dictionary<object, object>)["big"])).fuBenIcon) as GameObject).GetComponent<UISprite>();
			transform.Find("Back/show").GetComponent<UISprite>().atlas = sprite.atlas;
			transform.Find("Back/show").GetComponent<UISprite>().spriteName = sprite.spriteName;

			
			
		}
		if (_sbi.isWin) {
			Dictionary<int,game.model.vo.HeroPlayer.HeroPlayerInfoVO> vos = KindUtil.GetHeroInfo().diZiList;

			transform.Find("huihe").GetComponent<UILabel>().text = _sbi.battleTurnStack.Count.ToString() + "/5";
			transform.Find("weiwang").GetComponent<UILabel>().text = "+" + _sbi.exp;
			string moneyContent = string.Empty;
			// Positive money gets a plus sign, zero or less is shown as is, and any extra amount
			// is appended, e.g. 50 and 10 give "+50(+10)".
			if (_sbi.money > 0) {
				moneyContent = "+" + _sbi.money;
			}
			else
			{
				moneyContent = _sbi.money.ToString();
			}
			if(_sbi.ewaiMoney>0)
			{
				moneyContent+="(+" + _sbi.ewaiMoney+")";
			}
			transform.Find("money").GetComponent<UILabel>().text = moneyContent;
			
			// InitWinData must run before showShengliTeXiao, since it fills stars and assigns
			// shengli.
			InitWinData();
			
			int i = 0;
			
			slotsParent = transform.Find("slot").gameObject;
			
			// Same slot grid as BuBai.
			foreach (KeyValuePair<int,HeroPlayerInfoVO>  item in  vos) {
				if (item.Value.loc > 0) {
					GameObject obj = Instantiate(Resources.Load("UI/element/Slot1")) as GameObject;
					obj.transform.parent = slotsParent.transform;
					obj.transform.localScale = Vector3.one;
					obj.transform.localPosition = new Vector3(i % 3 * 300, 55 + -110 * (Convert.ToInt16(Math.Floor((double)i / 3))), 0);
					DiZiData data = DiZiCofigData.getSelf().dataDic[item.Value.showId];
					obj.transform.Find("hasLvUp").gameObject.SetActive(_sbi.diZiLv.ContainsKey(item.Key));
					string showId = DiZiCofigData.getSelf().dataDic[item.Value.showId].showId;
					
					SetUISprite(obj.transform.Find("pinzhi"),data.quality);
					obj.transform.Find("show").GetComponent<UITexture>().mainTexture = Resources.Load("role/" + showId + "/" + showId + "_touxiang") as Texture2D;
					obj.transform.Find("exp").GetComponent<UILabel>().text = "+" + _sbi.diZiExp;
					obj.transform.Find("level").GetComponent<UILabel>().text = "" + item.Value.lv;
					UILabel label = obj.transform.Find("name").GetComponent<UILabel>();
					label.text = KindUtil.getQualityColor(data.quality)+data.name+ "[-]";
					if (data.quality > 1)
					{
						label.effectColor = Color.white;
					}else 
					{
						label.effectColor = Color.black;
					}
					i++;
				}
			}
			
			
			// Slots end up hidden; showSlotsTeXiao activates them and fades them in at the end of
			// the animation chain.
			slotsParent.SetActive(true);
			slotsParent.SetActive(false);
			
			
			
			showShengliTeXiao();

			// The collider added here stays until checkGuide destroys it after the slot fade-in
			// finishes.
			if(DataManager.GetGuild("15")!=1||GuideManager.NowIndex==79)
			{
				BoxCollider col = this.gameObject.AddComponent<BoxCollider>();
				col.center=new Vector3(0,0,-300);
				col.size=new Vector3(2000,20000,1);
			}
		} else {
			// A loss points guide step 79 at ButtonContinue at once, then fills the suggestion
			// panels.
			checkLunujian();
			InitFailData();
			
		}
	}

	/// <summary>
	/// 检测捕白怪物
	/// </summary>
	void checkLunujian()
	{
		if (GuideManager.NowIndex == 79)
		{
			GuideManager.Instance.showGuide(79, transform.Find("ButtonContinue").gameObject, new Vector2(-271.0784f, -6.4f), new Vector3(-10f, 50f, 0));
		}
	}
	
	/// <summary>
	/// 检验引导
	/// </summary>
	/// <param name="tweener"></param>
	void checkGuide(UITweener tweener)
	{
		// Runs as onFinished of the last slot fade, so the collider from Common goes only after
		// the whole animation.
		BoxCollider collider= this.gameObject.GetComponent<BoxCollider>();
		if (collider != null)
		{
			Destroy(collider);
		}
		// Only guide steps 3, 15 and 79 are pointed at ButtonContinue here.
		if (GuideManager.NowIndex == 3)
		{
			GuideManager.Instance.showGuide(3, transform.Find("ButtonContinue").gameObject, new Vector2(-273.4535f, -6.4f), new Vector3(-10f, 50f, 0));
		}else if (GuideManager.NowIndex == 15)
		{
			GuideManager.Instance.showGuide(15, transform.Find("ButtonContinue").gameObject, new Vector2(-271.0784f, -6.4f), new Vector3(-10f, 50f, 0));
		}else if (GuideManager.NowIndex == 79)
		{
			GuideManager.Instance.showGuide(79, transform.Find("ButtonContinue").gameObject, new Vector2(-271.0784f, -6.4f), new Vector3(-10f, 50f, 0));
		}
	}
	
	#region	特效
	/// <summary>
	/// 显示胜利闪现特效
	/// </summary>
	void showShengliTeXiao()
	{
		if (shengli != null)
		{
			shengli.SetActive(true);
			Vector3 pos = shengli.transform.localPosition;
			// The banner starts offset by (+100, -100, -200) and tweens back to its layout
			// position in 0.2 s.
			Vector3 perpos = new Vector3(pos.x+100, pos.y-100, pos.z-200);
			shengli.transform.localPosition = perpos;
			TweenPosition tComPosition=TweenPosition.Begin(shengli.gameObject, 0.2f, pos);
			tComPosition.onFinished=showXingxingTexiao;
		}
		
	}
	
	/// <summary>
	/// 显示星星特效
	/// </summary>
	/// <param name="tweener"></param>
	void showXingxingTexiao(UITweener tweener)
	{
		// The star-burst effect is placed at the banner, scaled to 0.8, with autoDestroy set on
		// its sprite animation.
		GameObject obj = Instantiate(Resources.Load("battleAssets/juezhan/xingxing")) as GameObject;
		Transform t = obj.transform;
		t.parent = shengli.transform.parent;
		t.localPosition = shengli.transform.localPosition;
		t.localRotation = Quaternion.identity;
		t.localScale = new Vector3(0.8f, 0.8f, 1);
		UISpriteAnimation anim = t.transform.Find("xingxing").GetComponent<UISpriteAnimation>();
		anim.autoDestroy = true;
		// Stars start 0.5 s later through the coroutine rather than from a tween callback.
		StartCoroutine(delaystartShowTexiao());
		
	}
	
	System.Collections.IEnumerator delaystartShowTexiao() {
		yield return new WaitForSeconds(0.5f);
		// Passes null because showstarTeXiao never reads its tweener.
		showstarTeXiao(null);
	}
	
	void showstarTeXiao(UITweener tweener) {
		// With no stars (starLv 0) nothing animates, and the chain stops before showSlotsTeXiao.
		if (stars.Count > 0 && currentStarIndex < stars.Count) {
			stars[currentStarIndex].SetActive(true);
			Vector3 pos = stars[currentStarIndex].transform.localPosition;
			Vector3 scale = stars[currentStarIndex].transform.localScale;
			Vector3 perpos = new Vector3(pos.x + 100, pos.y - 100, pos.z - 200);
			// Each star starts 8 times larger and offset, then shrinks and slides back in 0.2 s.
			Vector3 endScale = new Vector3(scale.x * 8, scale.y * 8, 1);
			stars[currentStarIndex].transform.localPosition = perpos;
			stars[currentStarIndex].transform.localScale = endScale;
			TweenPosition tp=TweenPosition.Begin(stars[currentStarIndex].gameObject, 0.2f, pos);
			TweenScale ts=TweenScale.Begin(stars[currentStarIndex].gameObject,0.2f,scale);
			// The index advances before the callback is chosen. The last star hands off to
			// showSlotsTeXiao, any other calls this method again, e.g. with two stars, star 0
			// chains to star 1, then to the slots.
			currentStarIndex++;
			if (currentStarIndex == (stars.Count))
			{
				tp.onFinished = showSlotsTeXiao;
			}else 
			{
				tp.onFinished = showstarTeXiao;
			}
			
		}
		
		
	}
	
	/// <summary>
	/// 找到目标特效的ui子节点
	/// </summary>
	/// <param name="tf"></param>
	/// <returns></returns>
	List<UIWidget> getTheUIWidgets(Transform tf)
	{
		// Depth-first walk of all descendants; each child's UIWidget is added before its own
		// children are searched.
		if (tf.childCount > 0)
		{
			for (int i = 0; i < tf.childCount; i++)
			{
				UIWidget wi=tf.GetChild(i).GetComponent<UIWidget>();
				if (wi != null)
				{
					listsUIWidget.Add(wi);
				}
				getTheUIWidgets(tf.GetChild(i));
			}
		}
		return listsUIWidget;
	}
	
	void showSlotsTeXiao(UITweener tweener)
	{
		slotsParent.SetActive(true);

		// Every widget under the slots is made transparent, then faded to opaque over 1.5 s.
		List<UIWidget> widgets= getTheUIWidgets(slotsParent.transform);
		
		if(widgets!=null&&widgets.Count>0)
		{
			for(int i=0;i<widgets.Count;i++)
			{
				widgets[i].alpha=0;
			}
			slotsParent.SetActive(true);
			for(int i=0;i<widgets.Count;i++)
			{
				TweenAlpha ae=TweenAlpha.Begin(widgets[i].gameObject, 1.5f, 1);
				// Only the last widget's fade calls checkGuide, since all fades start together
				// with the same duration.
				if(i==widgets.Count-1)
				{
					ae.onFinished=checkGuide;
				}
			}
			
		}


	}
	
	#endregion
	/// <summary>
	/// 初始化成功界面
	/// </summary>
	public void InitWinData () {

		// Checkmarks up to starLv are collected into stars and hidden, e.g. starLv 2 collects
		// Checkbox1 and Checkbox2; higher ones are simply hidden.
		for (int i=1;i<=3;i++)
        {
			GameObject scoreShow = transform.Find("Checkbox"+i+"/Checkmark").gameObject;
			scoreShow.SetActive(i<=_sbi.starLv?true:false);
			if (scoreShow.activeSelf)
			{
				stars.Add(scoreShow);
				scoreShow.SetActive(false);
			}
        }
		// The shouci sprite shows only when GuanQiaUIControl.curLv is -1.
		transform.Find("shouci").GetComponent<UISprite>().enabled = GuanQiaUIControl.curLv == -1;
		transform.Find("Sprite (dasheng)").GetComponent<UISprite>().spriteName = KindUtil.GetBattleType(_sbi.isJueZhan ? 4 : _sbi.starLv);
		shengli=transform.Find("Sprite (dasheng)").gameObject;
		shengli.SetActive(false);
	}

	/// <summary>
	/// 初始化失败界面
	/// </summary>
	public void InitFailData() {


		var role = KindUtil.GetHeroInfo();
		UITools.SetUILabel(transform.Find("shenjia"), "[238e23]"+role.nowChuZhanShenJia.ToString());
		needDuiYuanShangZhen = false;
		//总计出战弟子的数目
		int zongShu = ZhangMenConfigData.getSelf().getZhangMenData(role.campLv).diziNum;

		//当前出战弟子的数目
		int curShu = role.locDic.Count;
		// nowNum is the next free panel, tisheng1 or tisheng2, so at most the first two matches
		// show in this order: lineup, strengthening, empty equipment slots, skills, training,
		// meridians.
		int nowNum = 1;
		if (curShu < zongShu && nowNum <= 2) {
			needDuiYuanShangZhen = true;
			Transform child = transform.Find("tisheng" + nowNum);
			child.Find("tubiao").GetComponent<UISprite>().spriteName = "3";
			string content = "您当前已上阵" + curShu + "名队员，还可上阵" + (zongShu - curShu) + "名队员";
			UITools.SetUILabel(child.Find("Label"), content);
			// BtnGo calls the method named in functionName on this object, so the string must
			// match a method name here.
			UIButtonMessage messge = child.Find("BtnGo").GetComponent<UIButtonMessage>();
			messge.target = this.gameObject;
			messge.functionName = "shangzhen";
			nowNum ++;
		}

		//装备是否可以强化
		bool tempBool = false;
		int upNum = 0;
		// locDic values are used as keys into diZiList; each equipment piece below
		// maxDiZiStrengthenLv adds one to upNum.
		foreach (int pos in role.locDic.Values) {
			foreach (var eui in role.diZiList[pos].equip) {
				if (eui.lv < role.maxDiZiStrengthenLv) {
					tempBool = true;
					upNum ++;
				}
			}
		}

		if (tempBool && nowNum <= 2) {
				Transform child = transform.Find("tisheng" + nowNum);
				child.Find("tubiao").GetComponent<UISprite>().spriteName = "5";
				string content = "您当前装备可升级到" + role.maxDiZiStrengthenLv + "级,目前还有" + upNum + "件装备没有升到上限。（晓の总部可以获得大量银两）";
				UITools.SetUILabel(child.Find("Label"), content);
				UIButtonMessage messge = child.Find("BtnGo").GetComponent<UIButtonMessage>();
				messge.target = this.gameObject;
				messge.functionName = "gotoQianghua";
				nowNum ++;
		}

		//总计弟子装备的数目
		int zhuangbei = 0;
		//总的装备数
		int zongZhuang = role.locDic.Count * 5;
		// Each deployed member has 5 equipment slots, e.g. 3 members give 15; the panel shows when
		// fewer pieces are equipped.
		foreach (int pos in role.locDic.Values) {
			zhuangbei += role.diZiList[pos].equip.Count;
		}
		if (zhuangbei < zongZhuang && nowNum <= 2) {
			Transform child = transform.Find("tisheng" + nowNum);
			child.Find("tubiao").GetComponent<UISprite>().spriteName = "4";
			string content = "您当前已装备" + zhuangbei + "件,还可装备" + (zongZhuang - zhuangbei) + "件。（可通过开箱子、掠夺、保护姥姥、通关普通、高手、宗师副本获得装备)";
			UITools.SetUILabel(child.Find("Label"), content);
			UIButtonMessage messge = child.Find("BtnGo").GetComponent<UIButtonMessage>();
			messge.target = this.gameObject;
			messge.functionName = "genghuanzhuangbei";
			nowNum ++;
		}

		//弟子技能是否可升级
		bool tempBool1 = false;
		//可升级技能数
		int upSkill = 0;
		foreach (int pos in role.locDic.Values) {
			foreach (var jni in role.diZiList[pos].skill) {
				// A skill counts when its level is below dengJi from its config entry, found by
				// orderId.
				JiNengData data = JiNengConfigData.getSelf().getWuXueData(jni.orderId);

				if (jni.lv < data.dengJi) {
					tempBool1 = true;
					upSkill ++;
				}
			}
		}
		if (tempBool1 && nowNum <= 2) {
				Transform child = transform.Find("tisheng" + nowNum);
				child.Find("tubiao").GetComponent<UISprite>().spriteName = "1";
				string content = "目前还有" + upSkill + "个技能没有升到上限";
				UITools.SetUILabel(child.Find("Label"), content);
				UIButtonMessage messge = child.Find("BtnGo").GetComponent<UIButtonMessage>();
				messge.target = this.gameObject;
				messge.functionName = "skillshengji";
				nowNum ++;
		}

		// Training and meridians have no condition and fill whatever panels remain, e.g. both
		// panels when nothing else matched.
		if (nowNum <= 2) {
			Transform child = transform.Find("tisheng" + nowNum);
			child.Find("tubiao").GetComponent<UISprite>().spriteName = "6";
			string content = "修炼可提升队员属性（所需声望在竞技场中获得）";
			UITools.SetUILabel(child.Find("Label"), content);
			UIButtonMessage messge = child.Find("BtnGo").GetComponent<UIButtonMessage>();
			messge.target = this.gameObject;
			messge.functionName = "duiyuanxiulian";
			nowNum ++;
		}

		if (nowNum <= 2) {
			Transform child = transform.Find("tisheng" + nowNum);
			child.Find("tubiao").GetComponent<UISprite>().spriteName = "2";
			string content = "您还可以强化经脉增强实力。";
			UITools.SetUILabel(child.Find("Label"), content);
			UIButtonMessage messge = child.Find("BtnGo").GetComponent<UIButtonMessage>();
			messge.target = this.gameObject;
			messge.functionName = "jingmaiqianghua";
		}
	}

	private void SetUISprite(Transform trans,int quality)
	{
		string name = string.Empty;
		// Qualities 0 and 1 share a frame; any quality outside 0 to 4 sets an empty sprite name.
		switch (quality)
		{
			case 0:
			case 1:
				name = "17";
				break;
			case 2:
				name = "19";
				break;
			case 3:
				name = "18";
				break;
			case 4:
				name = "16";
				break;
		}
		trans.GetComponent<UISprite>().spriteName = name;
	}

	/// <summary>
	/// These handlers are reached only by name through UIButtonMessage, so renaming one breaks its
	/// button.
	/// </summary>
	void shangzhen(GameObject obj) {
		GUIManage.Instance.RequestFirstUI("Manoeuver");
		Debug.LogError(this.callback);
		if(callback!=null)callback();
	}

	void gotoQianghua(GameObject obj) {
		GUIManage.Instance.RequestFirstUI("diziAboutUI");
		if(callback!=null)callback();
	}

	void genghuanzhuangbei(GameObject obj) {
		GUIManage.Instance.RequestFirstUI("diziAboutUI");
		if(callback!=null)callback();
	}

	void skillshengji(GameObject obj) {
		GUIManage.Instance.RequestFirstUI("diziAboutUI");
		if(callback!=null)callback();
	}

	void duiyuanxiulian(GameObject obj) {
		// Below the level limit from ClientSpecialLimintCenter, only a message is shown and
		// callback is not invoked.
		if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(311))
		{
			SystemInfoControl.Instance.ShowInfo("亲，您的等级大于"+ClientSpecialLimintCenter.getSelf().getLevelLimit(311)+"级，才能进入弟子修炼哦！");
			return;
		}
		Dictionary parameters=new Dictionary();
		// showUI is passed to diziAboutUI; jingmaiqianghua passes 2 instead.
		parameters["showUI"]=3;
		GUIManage.Instance.RequestFirstUI("diziAboutUI",parameters);
		if(callback!=null)callback();
	}

	void jingmaiqianghua(GameObject obj) {
		if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(305))
		{
			SystemInfoControl.Instance.ShowInfo("亲，你的等级大于"+ClientSpecialLimintCenter.getSelf().getLevelLimit(305)+"级，才能进入经脉强化哦");

			return ;
		}//跳转到经脉
		Dictionary parameters=new Dictionary();
		parameters["showUI"]=2;
		
		GUIManage.Instance.RequestFirstUI("diziAboutUI",parameters);
		if(callback!=null)callback();
	}
}
