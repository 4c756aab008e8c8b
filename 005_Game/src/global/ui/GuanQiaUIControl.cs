/*
 * Builds and drives the small-level list of one big stage. init stores the stage id and the
 * server's per-difficulty data, wires the buttons, shows the remembered difficulty or 1, and
 * places the guide arrows. ShowDifficulty rebuilds one row per small level of the chosen line from
 * the config table, and SetRow fills each row from the matching server record. Clicks go through
 * StartBattle, which checks attempts, stamina and story before sending the battle request; server
 * replies arrive through onEatNoodleBack, getCountBack and updateTiLi. The static Pre* fields and
 * curLv outlive the panel, so the next opening and the battle result can read them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using game.facade;
using game.facade.net;
using game.model.vo.goods;
using game.model.vo.guanQia;
using game.model.vo.HeroPlayer;
using com.game.common.config.configData;

/// <summary>
/// 小关卡界面（UI/xiaoguankaUI，GuanQiaManager.showGuaQiaUI 打开后 init）：一个大关卡的普通/高手/宗师三条线，
/// 每个小关卡一行（名字、体力、星级、今日剩余次数），点一行开战（CARD_START_BATTLE）；
/// 次数用完可花元宝清空（BUY_ATTCOUNT_C），体力不足可吃拉面，每条线可吃一次面条（EAT_NOODLE）。
/// </summary>
public class GuanQiaUIControl : MonoBehaviour
{
	public static GuanQiaUIControl instance;
	// 所打的小关卡 id；首次挑战（还没有星）记为 -1，战斗结算据此显示“首次”
	public static int curLv;
	// 上次开战（或推荐装备跳转）的大关卡、难度（1 普通 2 高手 3 宗师）、小关卡序号，再打开该大关卡时回到这里
	public static int PrebigId = -1;
	public static int PreDifficultyLevel = 1;
	public static int PreSelectIndex = 0;
	// 这一仗是剧本安排的虚拟战斗（virtrualBattal 表里有该小关卡），StartBattleBackCommand 读后清掉
	public static bool ISvirtrualBattal;

	private int bigId;
	private int nanDu;
	private int noodleNanDu;
	private int[] line = new int[0];
	private Dictionary<int, BigLevelTypeInfoVO> slvList;
	private List<Transform> rows = new List<Transform>();

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	public void init(int bigId, Dictionary<int, BigLevelTypeInfoVO> slvList)
	{
		this.bigId = bigId;
		this.slvList = slvList;
		UITools.SetUILabel(transform.FindChild("LabelName"), DaGuanQiaConfigData.getSelf().getDaGuanQiaData(bigId).name);
		SetButton(transform.FindChild("ButtonClose"), "Close");
		SetButton(transform.FindChild("ButtonNoodle"), "EatNoodle");
		SetButton(transform.FindChild("ButtonManXing"), "LingQuManXing");
		// Difficulty tabs 1 to 3 are shown only when the server sent data for that difficulty.
		for (int i = 1; i <= 3; i++)
		{
			Transform tab = transform.FindChild("Difficulty/" + i);
			tab.gameObject.SetActive(slvList.ContainsKey(i));
			SetButton(tab, "ChangeDifficulty");
		}
		// Example: if the last battle was on stage 5 at difficulty 2, reopening stage 5 with
		// type-2 data shows difficulty 2, and any other stage shows difficulty 1.
		ShowDifficulty(PrebigId == bigId && slvList.ContainsKey(PreDifficultyLevel) ? PreDifficultyLevel : 1);
		updateTiLi();
		// 新手引导第 2 步：指着第一个小关卡
		if (GuideManager.NowIndex == 2 && rows.Count > 0)
			GuideManager.Instance.showGuide(2, rows[0].gameObject, Vector2.zero, Vector3.zero);
		// 第 4 步：没有奖励盖在上面时指着关闭（回主界面去商店；有奖励时奖励关掉再指）；第 14 步：指着下一个要打的小关卡（开启了的最后一个）
		int next = Array.FindLastIndex(line, id => GetSmallVO(nanDu, id) != null);
		if (GuideManager.NowIndex == 4 && !GetGoodsShowInfoControl.Instance.gameObject.activeSelf)
			GuideManager.Instance.showGuide(4, transform.FindChild("ButtonClose").gameObject, Vector2.zero, Vector3.zero);
		// next is the last row with a server record; on a five-level line with three opened, next
		// is 2 and step 14 points at rows[2].
		if (GuideManager.NowIndex == 14 && next >= 0)
			GuideManager.Instance.showGuide(14, rows[next].gameObject, Vector2.zero, Vector3.zero);
	}

	/// <summary>
	/// The object t must already carry a UIButtonMessage; none is added here.
	/// </summary>
	void SetButton(Transform t, string fn)
	{
		UIButtonMessage msg = t.GetComponent<UIButtonMessage>();
		msg.target = gameObject;
		msg.functionName = fn;
	}

	// 分页按钮的名字就是难度
	void ChangeDifficulty(GameObject go)
	{
		ShowDifficulty(Convert.ToInt32(go.name));
	}

	void ShowDifficulty(int type)
	{
		nanDu = type;
		DaGuanQiaData data = DaGuanQiaConfigData.getSelf().getDaGuanQiaData(bigId);
		// Any type other than 1 or 2 takes the zongshi line.
		line = type == 1 ? data.puTongLine : type == 2 ? data.gaoShouLine : data.zongShiLine;
		Transform grid = transform.FindChild("DraggablePanel/UIGrid");
		// Old rows are destroyed and the list is cleared before rebuilding, because each row name
		// carries its index and StartBattle parses that index back.
		foreach (Transform row in rows)
			NGUITools.Destroy(row.gameObject);
		rows.Clear();
		for (int i = 0; i < line.Length; i++)
		{
			Transform row = ((GameObject)Instantiate(Resources.Load("UI/element/xiaoguankaItem"))).transform;
			row.parent = grid;
			row.localPosition = Vector3.zero;
			row.localScale = Vector3.one;
			row.name = "xiaoguanka_" + i;
			rows.Add(row);
			SetRow(i);
		}
		grid.GetComponent<UIGrid>().Reposition();
		BigLevelTypeInfoVO typeVO = slvList.ContainsKey(type) ? slvList[type] : null;
		// The noodle button shows only when this difficulty has server data and its noodle is
		// still unused.
		transform.FindChild("ButtonNoodle").gameObject.SetActive(typeVO != null && !typeVO.isUseNoodles);
		ShowManXing();
	}

	// 这条线的满星奖励（大关卡数据里的 DifficultyToAwards）：星星全满且还没领时可领（LINGQU_MANXING_JIANGLI）
	difficultyToAward GetManXing(int type)
	{
		// Scans the hero's big-level list for this stage; returns null when the stage, its award
		// map or that difficulty is missing.
		foreach (BigLevelInfoVO vo in KindUtil.GetHeroInfo().bigLvList)
		{
			if (vo.id == bigId && vo.DifficultyToAwards != null && vo.DifficultyToAwards.ContainsKey(type))
				return vo.DifficultyToAwards[type];
		}
		return null;
	}

	void ShowManXing()
	{
		difficultyToAward a = GetManXing(nanDu);
		// Example: 8 of 9 stars hides the button, and 9 of 9 with LingQuFlag 0 shows it; once the
		// flag is 1, it stays hidden.
		transform.FindChild("ButtonManXing").gameObject.SetActive(a != null && a.LingQuFlag == 0 && a.currentStarsNumber >= a.maxStarsNumber);
	}

	void LingQuManXing()
	{
		// The difficulty is captured now, so the callback marks the line that was claimed even if
		// the player switches tabs before the reply.
		int type = nanDu;
		game.util.Dictionary d = new game.util.Dictionary();
		d["bigid"] = bigId;
		d["dflevel"] = type;
		d["callback"] = (Action<bool>)delegate(bool ok)
		{
			if (!ok || GetManXing(type) == null)
				return;
			GetManXing(type).LingQuFlag = 1;
			// this != null is Unity's destroyed-object check, so a reply that arrives after the
			// panel closed only updates the data.
			if (this != null && type == nanDu)
				ShowManXing();
		};
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.LINGQU_MANXING_JIANGLI, d);
	}

	// 一行：没有服务端数据的小关卡还没开启，上锁不能点
	void SetRow(int index)
	{
		Transform row = rows[index];
		XiaoGuanQiaData data = XiaoGuanQiaConfigData.getSelf().getXiaoGuanQiaData(line[index]);
		SmallLevelInfoVO vo = GetSmallVO(nanDu, line[index]);
		UITools.SetUILabel(row.FindChild("LabelName"), data.name);
		UITools.SetUILabel(row.FindChild("LabelTiLi"), data.tiLi.ToString());
		// Shows remaining attempts: maxCount 10 and count 3 read "7/10", and a locked level shows
		// an empty label.
		UITools.SetUILabel(row.FindChild("LabelCount"), vo == null ? string.Empty : (vo.maxCount - vo.count) + "/" + vo.maxCount);
		for (int s = 1; s <= 3; s++)
			row.FindChild("Star" + s).gameObject.SetActive(vo != null && s <= vo.starLv);
		row.FindChild("Lock").gameObject.SetActive(vo == null);
		// Highlights the row last fought on this stage and difficulty.
		row.FindChild("Select").gameObject.SetActive(bigId == PrebigId && nanDu == PreDifficultyLevel && index == PreSelectIndex);
		UIButtonMessage msg = row.GetComponent<UIButtonMessage>();
		// Locked rows get a null target, so their clicks reach no handler.
		msg.target = vo == null ? null : gameObject;
		msg.functionName = "StartBattle";
	}

	SmallLevelInfoVO GetSmallVO(int type, int smallId)
	{
		// A linear search of the difficulty's records; null means the level is not opened or the
		// difficulty has no data.
		if (!slvList.ContainsKey(type) || slvList[type].smallArr == null)
			return null;
		foreach (SmallLevelInfoVO vo in slvList[type].smallArr)
		{
			if (vo.id == smallId)
				return vo;
		}
		return null;
	}

	void StartBattle(GameObject go)
	{
		// The row index is recovered from the row name "xiaoguanka_i" set in ShowDifficulty.
		int index = Convert.ToInt32(go.name.Split('_')[1]);
		SmallLevelInfoVO vo = GetSmallVO(nanDu, line[index]);
		game.util.Dictionary d = new game.util.Dictionary();
		d["target"] = gameObject;
		// With maxCount 0 this check never blocks; otherwise a full count opens a prompt whose
		// confirm calls BuyCount with this dictionary.
		if (vo.maxCount > 0 && vo.count >= vo.maxCount)
		{
			// 次数用完：确定后清空次数
			d["functionName"] = "BuyCount";
			d["bigid"] = bigId;
			d["nandu"] = nanDu;
			d["smallid"] = vo.id;
			d["index"] = index;
			TanChuKuangControl.Instance.Show(TanChuKuangType.CiShuBuZu, d);
			return;
		}
		// Stamina is compared with the level's config cost; if it is short, a prompt opens whose
		// confirm calls AddTiLi.
		if (KindUtil.GetHeroInfo().tiLi < XiaoGuanQiaConfigData.getSelf().getXiaoGuanQiaData(vo.id).tiLi)
		{
			d["functionName"] = "AddTiLi";
			TanChuKuangControl.Instance.Show(TanChuKuangType.GuanQiaTiliBuzu, d);
			return;
		}
		// 这一大关卡有剧情对白且还没播过：先播剧情，播完再开战
		JuQingData juqing = JuQingConfigData.GetSelf().getTheData(bigId);
		if (juqing != null && !DataManager.isJuqingHadShow(bigId))
		{
			// The story is marked as shown before it plays, so the callback's second StartBattle
			// call skips this branch and goes on to the battle.
			DataManager.markJuqingHadShow(bigId, true);
			gameObject.AddComponent<JuQingControler>().init(juqing, bigId, () => StartBattle(go));
			return;
		}
		// The Pre* fields are saved only once the request really goes out, so blocked clicks do
		// not move the remembered row.
		PrebigId = bigId;
		PreDifficultyLevel = nanDu;
		PreSelectIndex = index;
		curLv = vo.starLv == 0 ? -1 : vo.id;
		// Only a zero-star first attempt can be flagged as a scripted battle.
		ISvirtrualBattal = vo.starLv == 0 && virtrualBattalConfigData.getSelf().getThedata(vo.id) != null;
		game.util.Dictionary body = new game.util.Dictionary();
		body["big"] = bigId;
		body["small"] = vo.id;
		body["type"] = nanDu;
		Loading.Instance.isLoading(true);
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.CARD_START_BATTLE, body);
	}

	void BuyCount(game.util.Dictionary d)
	{
		TanChuKuangControl.Instance.Close();
		// Forwards the dictionary StartBattle gave the prompt, so the request carries the stage,
		// difficulty, level id and row index.
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.BUY_ATTCOUNT_C, d);
	}

	// 吃拉面：背包里有就用，没有就买了用；成功后 BagMediator 调 updateTiLi
	void AddTiLi()
	{
		TanChuKuangControl.Instance.Close();
		game.util.Dictionary data = new game.util.Dictionary();
		// A noodle in the bag is used by its id and bag slot; without one, the buy-and-use request
		// goes by item id.
		GoodsVO goods = KindUtil.GetBagGoods(GoodsConfigData.LAMIAN_ID);
		if (goods == null)
		{
			data["id"] = GoodsConfigData.LAMIAN_ID;
			Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.BUY_GOODS_AND_USE_C, data);
		}
		else
		{
			data["id"] = goods.id;
			data["loc"] = goods.loc;
			Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.USE_GOODS_C, data);
		}
	}

	// 这条线的面条（每条线一次），回复体力
	void EatNoodle()
	{
		// The difficulty is remembered so the reply marks the right line even after a tab change.
		noodleNanDu = nanDu;
		game.util.Dictionary data = new game.util.Dictionary();
		data["bigId"] = bigId;
		data["nanDu"] = nanDu;
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.EAT_NOODLE, data);
	}

	public void onEatNoodleBack()
	{
		// Marks the line in the local data, so ShowDifficulty keeps its noodle button hidden on
		// later tab switches.
		if (slvList.ContainsKey(noodleNanDu))
			slvList[noodleNanDu].isUseNoodles = true;
		if (noodleNanDu == nanDu)
			transform.FindChild("ButtonNoodle").gameObject.SetActive(false);
		updateTiLi();
	}

	public void updateTiLi()
	{
		SchoolInfoVO info = KindUtil.GetHeroInfo();
		// Shows current stamina over the cap that the VIP table gives for the hero's VIP level,
		// for example "45/100".
		UITools.SetUILabel(transform.FindChild("LabelTiLi"), info.tiLi + "/" + VipConfigData.getSelf().getVipData(info.vipLvl).tili);
	}

	// 清空次数的回复：成功则该小关卡次数归零，元宝改为服务端给的余额
	public void getCountBack(BuySmallAmountResData vo)
	{
		SystemInfoControl.Instance.ShowInfo(vo.NoticeString);
		// The notice is always shown; a failed purchase or a reply for another stage changes
		// nothing more.
		if (!vo.IsBuySuccess || vo.bigID != bigId)
			return;
		if (vo.shouldUpdateThegold)
			KindUtil.GetHeroInfo().yuanBao = vo.gold;
		SmallLevelInfoVO small = GetSmallVO(vo.diffculty, vo.smallID);
		if (small != null)
			small.count = 0;
		if (vo.diffculty == nanDu)
			SetRow(vo.index);
	}

	void Close()
	{
		GUIManage.Instance.CloseRequestUI(gameObject);
	}
}
