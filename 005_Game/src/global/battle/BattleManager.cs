/*
 * Plays back a battle on the battleUI root. initData leads to startBattle, and so does
 * viRtualBattleInit for a scripted battle whose turns come from config. startBattle rebuilds the
 * role models and resets the queue. nextCommand then moves one turn at a time from
 * sbi.battleTurnStack into commands and runs them one after another; each command is built with a
 * completion delegate that schedules the next nextCommand through Invoke. Once every turn is used,
 * showResult opens the result panel. Its continue button calls backToMap, which tears the scene
 * down and routes to the next screen by battle type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using game.model.vo.guanQia;
using com.game.common.config.configData;

/// <summary>
/// 战斗播放：按服务器的战斗数据摆出双方角色，逐回合逐条执行攻击命令（一条完成后再执行下一条），最后显示战斗结果
/// 角色的 id：左边第 i 个为 i，右边第 i 个为 100 + i
/// </summary>
public class BattleManager : MonoBehaviour
{
	/// <summary>
	/// Offset added to a right-side role's index to form its key in roles, so left keys start at 0
	/// and right keys at 100.
	/// </summary>
	public const int RIGHT_ID = 100;
	/// <summary>
	/// Seconds a floating head label rises before it is destroyed. showLabel also waits this long
	/// before running its callback.
	/// </summary>
	public const float HEAD_TIME = 0.4f;

	/// <summary>
	/// 多人必杀技的特效起点（屏幕中心）
	/// </summary>
	public static Vector2 startskillPoint = Vector2.zero;

	/// <summary>
	/// Set in Awake and again in startBattle, so getSelf returns the last instance that woke or
	/// started a battle.
	/// </summary>
	private static BattleManager self;

	public GameObject root;
	public bool isVirtualBattle;

	private StartBattleInfo sbi;
	private GameObject result;
	private Dictionary<int, BattleRole> roles = new Dictionary<int, BattleRole>();
	private List<BaseCommand> commands = new List<BaseCommand>();
	private int turnIndex;
	/// <summary>
	/// Filled only by viRtualBattleInit, one entry per turn in the same order as battleTurnStack.
	/// It is read only while isVirtualBattle is true.
	/// </summary>
	private List<int> juqingIds = new List<int>();//剧本战斗每回合的战斗内剧情（0 为没有）

	public static BattleManager getSelf()
	{
		return self;
	}

	void Awake()
	{
		self = this;
	}

	public void initData(StartBattleInfo sbi)
	{
		isVirtualBattle = false;
		startBattle(sbi);
	}

	/// <summary>
	/// 新手的第一场战斗（剧本战斗）：角色和结果用服务器的，回合按 virtrualBattal 表（一行一回合），表里写了剧情的回合先播战斗内剧情
	/// </summary>
	public void viRtualBattleInit(int big, int small, StartBattleInfo sbi)
	{
		isVirtualBattle = true;
		// Replaces the server's turns with ones converted from the virtrualBattal config entry for
		// small. The server's roles and result are kept.
		sbi.battleTurnStack = new ArrayList();
		juqingIds.Clear();
		foreach (turnInfo ti in virtrualBattalConfigData.getSelf().getThedata(small).TurnInfos) {
			BattleTurnData btd = new BattleTurnData();
			btd.turnNum = ti.turnNumber;
			foreach (com.game.common.config.configData.BattleData d in ti.Datas) {
				BattleData bd = new BattleData();
				bd.sourceId = d.sourceId;
				bd.IsWuxu = d.IsWuXu;
				bd.skillId = d.skillId;
				bd.effetives = new ArrayList();
				foreach (com.game.common.config.configData.Effetive e in d.Effetives) {
					Effetive eff = new Effetive();
					eff.targetId = e.targetId;
					eff.damageType = e.damageType;
					eff.damage = e.damage;
					bd.effetives.Add(eff);
				}
				btd.turnList.Add(bd);
			}
			sbi.battleTurnStack.Add(btd);
			// Kept in step with battleTurnStack so nextCommand can index both with the same turn
			// position.
			juqingIds.Add(ti.JuQingId);
		}
		startBattle(sbi);
	}

	private void startBattle(StartBattleInfo sbi)
	{
		self = this;
		this.sbi = sbi;
		root = GameObject.Find("UI Root (2D)/Camera/Anchor/UI/battleUI");
		// Clears the previous battle by destroying the old models and emptying the queue. It also
		// cancels any pending nextCommand, so a leftover call cannot run against the new data.
		foreach (BattleRole br in roles.Values) {
			Destroy(br.battleRole);
		}
		roles.Clear();
		commands.Clear();
		CancelInvoke("nextCommand");
		// Left role i is keyed i and right role i is keyed RIGHT_ID + i; createCommand resolves
		// sourceId through these keys.
		for (int i = 0; i < sbi.leftList.Count; i++) {
			roles[i] = createRole((StartBattleData)sbi.leftList[i], false, i);
		}
		for (int i = 0; i < sbi.rightList.Count; i++) {
			roles[RIGHT_ID + i] = createRole((StartBattleData)sbi.rightList[i], true, i);
		}
		updateUIChuzhan();
		turnIndex = 0;
		// Starts the loop through Invoke with zero delay, the same path that command completions
		// use.
		Invoke("nextCommand", 0);
	}

	private BattleRole createRole(StartBattleData sbd, bool isRight, int index)
	{
		// Loads the prefab from role/<showId>/<showId>_model and parents it under the battleUI
		// root.
		GameObject model = (GameObject)Instantiate(Resources.Load("role/" + sbd.showId + "/" + sbd.showId + "_model"));
		model.transform.parent = root.transform;
		// A negative x scale mirrors right-side models.
		model.transform.localScale = new Vector3(isRight ? -1 : 1, 1, 1);
		// Three roles per column, with columns moving outward from the centre. For example, right
		// index 4 gives x = 150 + 120 × 1 = 270, y = 120 − 120 × 1 = 0, z = −4, and left index 0
		// gives x = −150, y = 120.
		model.transform.localPosition = new Vector3((isRight ? 1 : -1) * (150 + 120 * (index / 3)), 120 - 120 * (index % 3), -index);
		Role role = model.transform.Find("spriteRole").gameObject.AddComponent<Role>();
		role.sbd = sbd;
		role.isRight = isRight;
		role.blood = model.transform.Find("Xuetiao").GetComponent<UISlider>();
		// The health bar fill is current over maximum as a float; for example, 30 of 120 gives
		// 0.25.
		role.blood.sliderValue = sbd.curHP / Convert.ToSingle(sbd.maxHP);
		BattleRole br = new BattleRole();
		br.battleRole = model;
		br.logicRole = role;
		// A role that starts at zero or less health counts as dead. That keeps it out of the alive
		// counts and the shake.
		br.isDead = sbd.curHP <= 0;
		return br;
	}

	/// <summary>
	/// Returns null when no role has this id, since TryGetValue leaves the out value at its
	/// default.
	/// </summary>
	public BattleRole getBattleRole(int id)
	{
		BattleRole br;
		roles.TryGetValue(id, out br);
		return br;
	}

	/// <summary>
	/// 执行下一条命令；本回合的命令执行完后取下一回合，全部执行完后显示结果
	/// </summary>
	private void nextCommand()
	{
		// Loops so that turns with no entries are passed over. An empty battleTurnStack goes
		// straight to the result.
		while (commands.Count == 0) {
			if (turnIndex >= sbi.battleTurnStack.Count) {
				showResult();
				return;
			}
			// turnIndex advances here, so the script check below reads juqingIds at turnIndex − 1
			// for the turn just taken.
			BattleTurnData turn = (BattleTurnData)sbi.battleTurnStack[turnIndex++];
			foreach (BattleData bd in turn.turnList) {
				commands.Add(createCommand(bd, turn.turnNum));
			}
			if (commands.Count > 0) {
				// Only the first command of each turn carries updateTurn.
				commands[0].updateTurn = true;
			}
			// 剧本战斗：这一回合有剧情，战斗停下播剧情，点完接着打
			if (isVirtualBattle && juqingIds[turnIndex - 1] > 0) {
				GameObject juqing = (GameObject)Instantiate(Resources.Load("Juqing/zhandouneiJuqing"));
				juqing.transform.parent = root.transform;
				// Returns without running a command. The script panel gets nextCommand as its
				// callback; that call finds the queue filled and runs the turn's first command.
				juqing.GetComponent<zhandouneiJuqingControler>().init(juqingIds[turnIndex - 1], nextCommand, true);
				return;
			}
		}
		// Commands run front first, so one placed by insertBattleCommand runs before the rest of
		// the turn.
		BaseCommand command = commands[0];
		commands.RemoveAt(0);
		command.exec();
	}

	private BaseCommand createCommand(BattleData bd, int turnNum)
	{
		// Any nonzero skillId becomes a skill command; zero means a basic attack.
		if (bd.skillId != 0) {
			return new CommanComand(bd, turnNum, createCommandCompleteHandle());
		}
		// The basic attack's hit effect comes from the attacker's config. Ids whose decimal text
		// has five characters are looked up in DiZiCofigData, all others in GuaiWuConfigData, with
		// trailing whitespace trimmed.
		int id = getBattleRole(bd.sourceId).logicRole.sbd.id;
		string hitEffect;
		if (id.ToString().Length == 5) {
			hitEffect = DiZiCofigData.getSelf().dataDic[id].putonggongji.TrimEnd();
		} else {
			hitEffect = GuaiWuConfigData.getSelf().getGuaiWuData(id).puTongGongJi.TrimEnd();
		}
		return new AttackCommand("普通攻击", createCommandCompleteHandle(), bd.sourceId, bd.effetives, string.Empty, hitEffect, turnNum, Role.ACTION_ATK, false, 0, bd.IsWuxu);
	}

	/// <summary>
	/// 命令完成时调用：delay 秒后执行下一条命令
	/// </summary>
	public BaseCommand.CommandCompleteDelegate createCommandCompleteHandle()
	{
		// Each completion schedules nextCommand after delay seconds instead of calling it, so the
		// next command starts from Unity's invoke scheduling rather than inside the one finishing.
		return (float delay) => {
			Invoke("nextCommand", delay);
		};
	}

	/// <summary>
	/// 插入一条马上执行的命令（反击）
	/// </summary>
	public void insertBattleCommand(AttackCommand command)
	{
		// Goes to the front of the queue, so the next nextCommand call runs it ahead of the rest
		// of the turn.
		commands.Insert(0, command);
	}

	private void showResult()
	{
		result = (GameObject)Instantiate(Resources.Load("battleAssets/BattleResult"));
		result.transform.parent = root.transform;
		result.GetComponent("BattleResultControl");
		// A null level-up map is replaced with an empty one before the result panel receives the
		// data.
		sbi.diZiLv = sbi.diZiLv ?? new Dictionary<long, string>();// 战报回放：没有弟子升级
		// Wires the panel's continue button to call backToMap on this object.
		UIButtonMessage msg = result.transform.Find("ButtonContinue").GetComponent<UIButtonMessage>();
		msg.target = gameObject;
		msg.functionName = "backToMap";
		// Sent with DontRequireReceiver, so no error is raised if nothing on the panel handles
		// InitData.
		result.SendMessage("InitData", sbi, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// 结果界面的“继续”：离开战斗回到打开战斗的界面（关卡战斗回到小关卡界面，按服务端新数据刷新；关掉它回到地图，主界面按新数据刷新），再逐个显示奖励
	/// </summary>
	void backToMap()
	{
		Destroy(result);
		foreach (BattleRole br in roles.Values) {
			Destroy(br.battleRole);
		}
		roles.Clear();
		root.SetActive(false);
		// Plunder battles read the target from sbi.award[0], so award must hold at least one item
		// here. This branch returns before the reward display below.
		if (sbi.battleType == BattleType.Lve_Duo) {
			// 掠夺：关掉对手列表回到掠夺界面，刷新碎片并翻牌子（奖励的物品里是这次掠夺的目标：碎片类型（没抢到为 -1）、碎片、第几片）
			GUIManage.Instance.CloseRequestUI(GetRolesListControl.Instance.gameObject);
			game.util.Dictionary d = new game.util.Dictionary();
			d["isWin"] = sbi.isWin;
			d["type"] = sbi.award[0].type;
			d["suipianID"] = sbi.award[0].id;
			d["index"] = sbi.award[0].num;
			d["roleID"] = sbi.roleID;
			d["fanpai"] = sbi.WuPinID;
			lveduoControl.Instance.BattleReslut(d);
			return;
		}
		if (sbi.battleType != BattleType.COMMON) {
			// 竞技场、勇闯等：回到打开战斗的界面；勇闯重新请求面板数据，面板按新数据刷新
			GUIManage.Instance.ShowRequestUI(null);
			// Other non-common types reopen the requesting UI. YongChuang also asks the net facade
			// for fresh panel data.
			if (sbi.battleType == BattleType.YongChuang) {
				PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("YONGCHUANG_PANEL");
			}
		} else if (GuanQiaUIControl.instance != null) {
			// Common battles refresh the stage screen when it is open; otherwise they go back to
			// the main UI.
			GuanQiaManager.getSelf().requestCurGuanQia(null);
		} else {
			GUIManage.Instance.showMainUI();
		}
		// 队伍升级了：奖励逐个显示完后弹出队伍升级界面（DuiWuShengJi）
		GetGoodsShowInfoControl.Instance.isShow = sbi.isLv;
		// Rewards are shown when there is at least one award or a team level-up. A null award list
		// is treated as empty.
		if ((sbi.award != null && sbi.award.Length > 0) || sbi.isLv) {
			foreach (AwardItem ai in sbi.award ?? new AwardItem[0]) {
				GetGoodsShowInfoControl.Instance.AddInfoData(ai);
			}
			GetGoodsShowInfoControl.Instance.ShowInfo();
		}
	}

	public void showHeadTxt(bool isRight, GameObject role, string txt, float delay = 0, Action callback = null)
	{
		// Text starts 100 units above the role's local position.
		StartCoroutine(showLabel(role.transform.localPosition + new Vector3(0, 100, 0), txt, delay, callback));
	}

	public void showHeadBlood(bool isRight, GameObject role, int blood, string prefix, float delay)
	{
		// Blood numbers start 60 units above the role and show as a minus sign plus the amount;
		// for example, 35 gives "-35".
		StartCoroutine(showLabel(role.transform.localPosition + new Vector3(0, 60, 0), "-" + blood, delay, null));
	}

	/// <summary>
	/// 大招：屏幕中间显示技能名，显示完后调用 handle
	/// </summary>
	public void showBigUiEffect(BaseCommand.RefUIEffectCompleteDelegate handle, string skillName, string showId, bool isRight)
	{
		// The skill name is shown at the root's origin, and handle runs after the label is
		// destroyed.
		StartCoroutine(showLabel(Vector3.zero, skillName, 0, () => handle()));
	}

	private IEnumerator showLabel(Vector3 position, string txt, float delay, Action callback)
	{
		// Zero or negative delays skip the wait.
		if (delay > 0) {
			yield return new WaitForSeconds(delay);
		}
		GameObject go = new GameObject("headTxt");
		go.transform.parent = root.transform;
		go.transform.localPosition = new Vector3(position.x, position.y, -200);
		go.AddComponent<UILabel>().text = txt;
		// The label rises 40 units over HEAD_TIME, then is destroyed and the callback runs.
		TweenPosition.Begin(go, HEAD_TIME, go.transform.localPosition + new Vector3(0, 40, 0));
		yield return new WaitForSeconds(HEAD_TIME);
		Destroy(go);
		if (callback != null) {
			callback();
		}
	}

	/// <summary>
	/// 活着的角色抖动几帧，然后调用 callback
	/// </summary>
	public void shakeLiveTheBattleRole(Action callback)
	{
		StartCoroutine(shake(callback));
	}

	private IEnumerator shake(Action callback)
	{
		// Alive roles are collected once, so a change to isDead during the shake does not change
		// who moves.
		List<BattleRole> live = new List<BattleRole>();
		foreach (BattleRole br in roles.Values) {
			if (!br.isDead) {
				live.Add(br);
			}
		}
		// Six frames alternating +6 and −6 on x, three of each, so roles end where they started.
		for (int i = 0; i < 6; i++) {
			float x = i % 2 == 0 ? 6 : -6;
			foreach (BattleRole br in live) {
				br.battleRole.transform.localPosition += new Vector3(x, 0, 0);
			}
			yield return null;
		}
		// callback must be non-null; it runs after the last shake frame.
		callback();
	}

	public void updateUIBattleRoleName(string leftName, string leftId, string rightName, string rightId, int leftPrefix, int rightPrefix)
	{
		// Head textures load from role/<id>/<id>_touxiang for each side.
		root.transform.Find("leftName").GetComponent<UILabel>().text = leftName;
		root.transform.Find("rightName").GetComponent<UILabel>().text = rightName;
		root.transform.Find("leftHead").GetComponent<UITexture>().mainTexture = Resources.Load("role/" + leftId + "/" + leftId + "_touxiang") as Texture2D;
		root.transform.Find("rightHead").GetComponent<UITexture>().mainTexture = Resources.Load("role/" + rightId + "/" + rightId + "_touxiang") as Texture2D;
	}

	/// <summary>
	/// 更新双方还能出战（活着）的人数
	/// </summary>
	public void updateUIChuzhan()
	{
		int left = 0;
		int right = 0;
		foreach (BattleRole br in roles.Values) {
			// Sides are decided by logicRole.isRight, not by the key. Dead roles count on neither
			// side.
			if (!br.isDead && br.logicRole.isRight) {
				right++;
			} else if (!br.isDead) {
				left++;
			}
		}
		root.transform.Find("leftChuzhan").GetComponent<UILabel>().text = left.ToString();
		root.transform.Find("rightChuzhan").GetComponent<UILabel>().text = right.ToString();
	}

	public void updateUITurn(int turn)
	{
		root.transform.Find("turn").GetComponent<UILabel>().text = turn.ToString();
	}
}
