/*
 * Exercises each tab of the adventures hub through a logged-in session, usually the level-30
 * account xia, and checks labels, visibility flags and the school's yuanbao, items, stamina,
 * YuanShen and ShengWang after each action. Open logs in and brings up a tab. EnterBubai builds on
 * it to reach the boss's battlefield, and AttackAndContinue and ShowBubaiAgain carry the boss
 * tests further. Each step waits with RunUntil on the state that should follow. Where the server
 * is expected to refuse, the test runs a fixed number of frames and checks that nothing changed.
 * Every test starts from a fresh GameSession.
 */
using System;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// The adventures hub (QiyuUI) opened from the main UI's Shiji menu; its tabs (sign-in, level-up awards, lottery, Bubai boss).
	// The account xia (level 30) has every tab open.
	[Collection("Engine")]
	public class QiYuTests : IDisposable
	{
		readonly GameSession session = new GameSession();

		public void Dispose() { session.Dispose(); }

		static Transform QiYu { get { return QiYuControl.Instance.transform; } }
		/// <summary>
		/// Scans only GUIManage's direct children for one named battleUI and returns null when no
		/// battle is up, so callers test for null before reading it.
		/// </summary>
		static Transform BattleUI { get { foreach (Transform c in GUIManage.Instance.transform) if (c.name == "battleUI") return c; return null; } }

		// Logs in, opens the hub and the tab named after its panel; the hub opens on the sign-in tab (the highest weight).
		static Transform Open(string tab, string name = "xia", string school = "峨眉派") {
			LogIn(name, "123456", school);
			OpenHub();
			// Every other tab is picked by clicking the grid entry that has the same name as the
			// panel it shows.
			if (tab != "QiandaoUI") Click(QiYu.Find("DraggablePanel/UIGrid/" + tab));
			return QiYu.Find(tab);
		}

		static void OpenHub() {
			Click(MainUICtroler.instance.panels[2].transform.Find("QiyuUI"));
			// The hub counts as ready only when its tab grid has all 10 entries, so a later tab
			// click cannot miss its target.
			RunUntil(() => QiYuControl.Instance != null && QiYu.gameObject.activeInHierarchy && QiYu.Find("DraggablePanel/UIGrid").childCount == 10);
		}

		[Fact]
		public void SigningInMarksTheDaySignedAndASecondSignInTheSameDayIsRefused() {
			Transform panel = Open("QiandaoUI");
			RunUntil(() => Label(panel.Find("LabelDay")) == "0/7");
			Assert.Equal("0/7", Label(panel.Find("LabelDay")));
			Assert.True(panel.Find("ButtonSign").gameObject.activeSelf);
			Assert.Equal("令狐冲\n", Label(panel.Find("LabelPlayers")));
			Click(panel.Find("ButtonSign"));
			RunUntil(() => Label(panel.Find("LabelDay")) == "1/7" && Notice == "领取成功！");
			Assert.False(panel.Find("ButtonSign").gameObject.activeSelf);
			Assert.Equal(2, School.getGoodsByGoodsId(13000005).num); // the day's awards in the bag
			// a second tap (the button shown again): the server has the day signed already and refuses it
			panel.Find("ButtonSign").gameObject.SetActive(true);
			Click(panel.Find("ButtonSign"));
			RunUntil(() => Notice == "今天已经签到过了");
			Assert.Equal("今天已经签到过了", Notice);
			Assert.Equal("1/7", Label(panel.Find("LabelDay")));
			// the hub opened again shows one day signed and no sign button
			Click(QiYu.Find("ButtonClose"));
			// Either way of closing passes this wait: the instance being destroyed or the hub
			// being hidden.
			RunUntil(() => QiYuControl.Instance == null || !QiYu.gameObject.activeInHierarchy);
			OpenHub();
			panel = QiYu.Find("QiandaoUI");
			RunUntil(() => Label(panel.Find("LabelDay")) == "1/7");
			Assert.Equal("1/7", Label(panel.Find("LabelDay")));
			Assert.False(panel.Find("ButtonSign").gameObject.activeSelf);
		}

		[Fact]
		public void AFreeDrawShowsTheDrawnItemAndUsesTheFreeDraw() {
			Transform panel = Open("ChoujiangUI");
			// The free-draw label reads " (1/1)" once the free draw is available. After the draw
			// it reads " (0/1)".
			RunUntil(() => Label(panel.Find("ButtonFree/Label")) == " (1/1)");
			Assert.Equal("经验丹", Label(panel.Find("PanelSlots/slot3/name")));
			Click(panel.Find("ButtonFree"));
			Transform results = panel.Find("PanelsResults");
			// 15 is passed as RunUntil's second argument here, as it is for every wait that
			// includes a draw or battle result.
			RunUntil(() => results.gameObject.activeSelf && results.Find("jiangliSolts").childCount == 1, 15);
			Transform drawn = results.Find("jiangliSolts").GetChild(0);
			Assert.Equal("经验丹", Label(drawn.Find("name")));
			Assert.Equal("3", Label(drawn.Find("Label")));
			Assert.Equal(" (0/1)", Label(panel.Find("ButtonFree/Label")));
			Assert.True(panel.Find("ButtonFree/yiFaBu").gameObject.activeSelf);
			Assert.Equal(3, School.getGoodsByGoodsId(11000015).num);
			// the next draw (50 yuanbao) is 元宝 x10: the school's yuanbao, not an item in the bag
			Click(panel.Find("ButtonOne"));
			// 200 yuanbao - 50 for the draw + 10 from the drawn prize = 160.
			RunUntil(() => School.yuanBao == 160);
			Assert.Equal(160, School.yuanBao);
			// The yuanbao prize does not appear in the bag as item 13000001.
			Assert.Null(School.getGoodsByGoodsId(13000001));
		}

		[Fact]
		public void ALevelUpAwardAboveTheSchoolsLevelIsRefused() {
			Transform panel = Open("UpgradeAwardUI");
			Transform grid = panel.Find("DragPanel/UIGrid");
			// The wait is for all three award rows, including the level-40 row that the level-30
			// account cannot take.
			RunUntil(() => grid.childCount == 3 && grid.Find("40") != null);
			Click(grid.Find("40/Button"));
			RunUntil(() => SystemInfoControl.Instance.gameObject.activeSelf && Notice == "天骄不足");
			Assert.Equal("天骄不足", Notice);
			Assert.True(grid.Find("40/Button").gameObject.activeSelf);
			// the level-10 award can be taken: its button goes, the yuanbao comes
			Click(grid.Find("10/Button"));
			// The level-10 award adds 50 yuanbao: 200 becomes 250.
			RunUntil(() => !grid.Find("10/Button").gameObject.activeSelf && School.yuanBao == 250);
			Assert.False(grid.Find("10/Button").gameObject.activeSelf);
			Assert.Equal(250, School.yuanBao);
		}

		[Fact]
		public void BackOnTheMainUIItsBubaiEntryShowsTheBossOpenAndItsTimeLeft() {
			Open("QiandaoUI");
			Click(QiYu.Find("ButtonClose"));
			Transform entry = MainUICtroler.instance.panels[11].transform;
			RunUntil(() => entry.gameObject.activeSelf);
			Assert.True(entry.gameObject.activeSelf);
			Assert.Equal("bubai2", entry.Find("tiao").GetComponent<UISprite>().spriteName);
			// The pattern accepts 30:00 or 29:50 to 29:59, allowing for seconds that pass before
			// the label is read.
			Assert.Matches("^00:(30:00|29:5[0-9])$", Label(entry.Find("time")));
		}

		[Fact]
		public void ABubaiAttackShowsTheBossBloodLowerByTheDamage() {
			Transform panel = Open("BuBaiShenHuaUI");
			RunUntil(() => BubaiShenhuaPanel.Instance != null && Label(panel.Find("open/xueliang")) == "100000/100000");
			Assert.Equal("东方不败", Label(panel.Find("name")));
			Click(panel.Find("open/BtnTiaozhan"));
			RunUntil(() => BubaiShenhuaUI.Instance != null && BubaiShenhuaUI.Instance.gameObject.activeSelf);
			Transform battle = BubaiShenhuaUI.Instance.transform;
			Assert.Equal("HP:100000/100000", Label(battle.Find("battle/xueliang")));
			Click(battle.Find("Panel/BtnTiaozhan"));
			// The boss's blood falls by 1234, from 100000 to 98766.
			RunUntil(() => Label(battle.Find("battle/xueliang")) == "HP:98766/100000");
			Assert.Equal("HP:98766/100000", Label(battle.Find("battle/xueliang")));
		}
			[Fact]
		public void OneAndTenDrawsCostYuanbaoAndShowTheDrawnItems() {
			Transform panel = Open("ChoujiangUI");
			RunUntil(() => Label(panel.Find("ButtonFree/Label")) == " (1/1)");
			Click(panel.Find("ButtonOne"));
			Transform results = panel.Find("PanelsResults");
			// A single paid draw costs 50: 200 becomes 150. Here it yields three 经验丹 instead of
			// yuanbao.
			RunUntil(() => results.gameObject.activeSelf && results.Find("jiangliSolts").childCount == 1 && School.yuanBao == 150, 15);
			Assert.Equal("经验丹", Label(results.Find("jiangliSolts").GetChild(0).Find("name")));
			Assert.Equal(3, School.getGoodsByGoodsId(11000015).num);
			// ten draws cost 500: the school has 150, the server refuses
			Click(panel.Find("ButtonTen"));
			// A refusal changes nothing, so two frames are run and then the yuanbao is checked to
			// still be 150.
			Frame.RunFor(2);
			Assert.Equal(150, School.yuanBao);
		}

		[Fact]
		public void NoodlesOnTheTableAreEatenForStamina() {
			Transform panel = Open("MeishiUI");
			Assert.Equal("美食", Label(QiYu.Find("DraggablePanel/UIGrid/MeishiUI/Label")));
			RunUntil(() => Label(panel.Find("Label2")).Contains("已经上桌"));
			Assert.Equal("[3a3a3a]正午\n（12点-14点）\n时间过了[-]", Label(panel.Find("Label1")));
			Click(panel.Find("Button"));
			// Eating the noodles adds 30 stamina, taking tiLi to 60.
			RunUntil(() => Label(panel.Find("Label2")).Contains("已经吃了") && School.tiLi == 60);
			Assert.Equal("恭喜你的体力增加30", Notice);
			Assert.Equal(60, School.tiLi);
		}

		[Fact]
		public void DrivingTheRobbersOffReplaysTheBattleAndCountsTheProtection() {
			Transform panel = Open("BaohuUI");
			RunUntil(() => Label(panel.Find("Label1")) == "已保护次数：0/3次");
			Assert.True(panel.Find("RightPanel/Qugan").gameObject.activeSelf);
			Click(panel.Find("RightPanel/Qugan/Button"));
			// Driving the robbers off starts a battle and counts one protection straight away,
			// before the battle's result is continued.
			RunUntil(() => BattleUI != null && BattleUI.gameObject.activeSelf && Label(panel.Find("Label1")) == "已保护次数：1/3次", 15);
			Assert.True(panel.Find("RightPanel/Linqu").gameObject.activeSelf);
			Assert.False(panel.Find("RightPanel/Qugan").gameObject.activeSelf);
			// the battle's result continued, back on the hub the award is taken: the robbers can be driven off again
			Transform result = null;
			// The result screen is searched for inside the battle UI and kept so its continue
			// button can be clicked.
			RunUntil(() => (result = BattleUI.Find("BattleResult(Clone)")) != null, 15);
			Click(result.Find("ButtonContinue"));
			RunUntil(() => panel.gameObject.activeInHierarchy);
			Click(panel.Find("RightPanel/Linqu/Button"));
			RunUntil(() => panel.Find("RightPanel/Qugan").gameObject.activeSelf);
			// The award that was taken leaves two of item 11000015 in the bag.
			Assert.Equal(2, School.getGoodsByGoodsId(11000015).num);
			Assert.False(panel.Find("RightPanel/Linqu").gameObject.activeSelf);
		}

		[Fact]
		public void TheRechargeGiftCountsOnlyPaidRecharges() {
			Transform panel = Open("ChongZhiGiftUI");
			Transform grid = panel.Find("DragPanel/UIGrid");
			RunUntil(() => grid.childCount == 2);
			// the account's order of 60 is unpaid: nothing recharged, no gift can be taken
			Assert.Equal("0", Label(panel.Find("money")));
			Assert.Equal("60", Label(grid.Find("slot1/money")));
			// With the button disabled and no function name on its UIButtonMessage, clicking the
			// unpaid slot sends nothing.
			Assert.False(grid.Find("slot1/Button").GetComponent<UIButton>().enabled);
			Assert.Equal("", grid.Find("slot1/Button").GetComponent<UIButtonMessage>().functionName);
			// the ranking: a row for each place's award (the gift's contents), nobody in it as nobody has paid
			Click(panel.Find("paihangbang"));
			Transform tips = null;
			// The ranking tips are a popup under TanChuKuangControl, not a child of the hub panel.
			RunUntil(() => (tips = TanChuKuangControl.Instance.transform.Find("PaihangbangTips(Clone)")) != null);
			Assert.Equal(2, tips.Find("Panel/UIGrid").childCount);
			Transform first = tips.Find("Panel/UIGrid").GetChild(0);
			Assert.Equal("需充值达300金币", Label(first.Find("edu")));
			Assert.Equal("银币", Label(first.Find("slot0/name")));
			Assert.Equal("2000", Label(first.Find("slot0/num")));
			// The row's info element is hidden because nobody has paid.
			Assert.False(first.Find("info").gameObject.activeSelf);
		}

		[Fact]
		public void DasheShowsTheOpenDungeonAndItsBattleUsesAChallenge() {
			Transform panel = Open("DasheUI");
			// The count is matched with Contains because the label wraps the number in colour
			// markup.
			RunUntil(() => DashePanel.instance != null && Label(panel.Find("LabelCishu")).Contains("2[-] 次"));
			Assert.Equal("[00ff00]大蛇洞口[-]", Label(panel.Find("Slot1/Labeltitle")));
			Assert.True(panel.Find("Slot1").gameObject.activeSelf);
			Click(panel.Find("Slot1"));
			RunUntil(() => panel.Find("Tips").gameObject.activeSelf);
			Assert.Equal("大蛇盘踞的洞口", Label(panel.Find("Tips/fubenmiaoshu")));
			Click(panel.Find("Tips/ButtonJinRu"));
			RunUntil(() => BattleUI != null && BattleUI.gameObject.activeSelf && Label(panel.Find("LabelCishu")).Contains("1[-] 次"), 15);
			Assert.Contains("1[-] 次", Label(panel.Find("LabelCishu")));
			// The battle consumed one challenge (2 to 1) and gave one of item 13000005.
			Assert.Equal(1, School.getGoodsByGoodsId(13000005).num); // the open dungeon's award
		}
		[Fact]
		public void DasheRefreshesFreeFirstThenForYuanbaoOnceConfirmed() {
			Transform panel = Open("DasheUI");
			RunUntil(() => DashePanel.instance != null && Label(panel.Find("LabelCishu")).Contains("2[-] 次"));
			Click(panel.Find("ButtonShuaxin"));
			// The first refresh is free and sets the refresh label to its used-up text. The new
			// board's second slot holds the next dungeon.
			RunUntil(() => Label(panel.Find("LabelShuaxin")).StartsWith("免费次数已经用完"));
			Assert.Equal("[c000ff]大蛇巢穴[-]", Label(panel.Find("Slot2/Labeltitle")));
			// the next board's open dungeon: its tips close again
			Click(panel.Find("Slot2"));
			// The tips show within Click itself, so no wait is needed before checking them.
			Assert.True(panel.Find("Tips").gameObject.activeSelf);
			Click(panel.Find("Tips/ButtonClose"));
			Assert.False(panel.Find("Tips").gameObject.activeSelf);
			// no free refresh left: its price is asked first
			Click(panel.Find("ButtonShuaxin"));
			// The price popup is found right after the click without waiting. The yuanbao stays at
			// 200 until it is confirmed.
			Transform ask = TanChuKuangControl.Instance.transform.Find("TipsJingmaiRemove(Clone)");
			Assert.Equal(200, School.yuanBao);
			Click(ask.Find("ButtonConfirm"));
			// A paid refresh costs 20 (200 to 180) and brings back a board whose first slot is the
			// first dungeon.
			RunUntil(() => School.yuanBao == 180 && Label(panel.Find("Slot1/Labeltitle")) == "[00ff00]大蛇洞口[-]");
			Assert.Equal(180, School.yuanBao);
		}

			// Opens the Bubai tab and enters the boss's battlefield.
		static Transform EnterBubai(string name = "xia", string school = "峨眉派") {
			Transform panel = Open("BuBaiShenHuaUI", name, school);
			// Only the total is matched because the boss's current blood differs by account, and
			// bai's is almost gone.
			RunUntil(() => BubaiShenhuaPanel.Instance != null && Label(panel.Find("open/xueliang")).EndsWith("/100000"));
			Assert.Equal("5", Label(panel.Find("xueshul/Num"))); // the 血书 entering takes
			Click(panel.Find("open/BtnTiaozhan"));
			RunUntil(() => BubaiShenhuaUI.Instance != null && BubaiShenhuaUI.Instance.gameObject.activeSelf);
			return BubaiShenhuaUI.Instance.transform;
		}

		[Fact]
		public void ABubaiCheerCostsYuanbaoAndRaisesTheNextCheersCost() {
			Transform battle = EnterBubai();
			Assert.Equal("2", Label(battle.Find("Panel/Btnguwushiqi/yb")));
			Click(battle.Find("Panel/Btnguwushiqi"));
			// The cheer costs the 2 shown before the click, and afterwards the next cheer costs 3.
			RunUntil(() => Notice == "鼓舞成功,全属性+5.0%" && Label(battle.Find("Panel/Btnguwushiqi/yb")) == "3");
			Assert.Equal("9", Label(battle.Find("Panel/Btnguwushiqi/cishu")));
			Assert.Equal("5%", Label(battle.Find("state/jiacheng")));
			Assert.Equal("198", Label(battle.Find("Panel/ybnum")));
			// 200 - 2 = 198, both in the school and on the battlefield's yuanbao label.
			Assert.Equal(198, School.yuanBao);
			// closed, the battlefield leaves no loading screen up
			Click(battle.Find("ButtonClose"));
			// Returning to the hub is not enough on its own: the Loading screen must also be
			// hidden.
			RunUntil(() => QiYu.gameObject.activeSelf && !Loading.Instance.gameObject.activeSelf);
			Assert.False(Loading.Instance.gameObject.activeSelf);
		}

		// Attacks the boss and waits for the battle's result screen; its continue leaves the battle.
		static void AttackAndContinue(Transform battle) {
			Click(battle.Find("Panel/BtnTiaozhan"));
			Transform result = null;
			// The result is searched for inside the battle UI, and the lambda stores it for the
			// continue click.
			RunUntil(() => BattleUI != null && (result = BattleUI.Find("BattleResult(Clone)")) != null, 15);
			// The battlefield is hidden while the battle and its result are shown.
			Assert.False(battle.gameObject.activeSelf);
			Click(result.Find("ButtonContinue"));
		}

		[Fact]
		public void AfterAnAttackAndItsResultARevivePaysItsYuanbaoAndEndsTheWait() {
			Transform battle = EnterBubai();
			AttackAndContinue(battle);
			// After continue, the battlefield comes back with the revive button and the wait timer
			// showing in place of the attack button.
			RunUntil(() => battle.gameObject.activeSelf && battle.Find("Panel/Btnchongsheng").gameObject.activeSelf);
			Assert.True(battle.gameObject.activeSelf);
			Assert.False(battle.Find("Panel/BtnTiaozhan").gameObject.activeSelf);
			Assert.True(battle.Find("state/time").gameObject.activeSelf);
			Click(battle.Find("Panel/Btnchongsheng"));
			RunUntil(() => Notice == "复活成功,全属性+5.0%" && battle.Find("Panel/BtnTiaozhan").gameObject.activeSelf);
			Assert.False(battle.Find("Panel/Btnchongsheng").gameObject.activeSelf);
			Assert.False(battle.Find("state/time").gameObject.activeSelf);
			// The revive costs 10: 200 becomes 190.
			Assert.Equal(190, School.yuanBao);
			Assert.Equal("190", Label(battle.Find("Panel/ybnum")));
		}

		[Fact]
		public void TheBossKilledShowsTheResultWithTheDamageRanking() {
			// bai has done 99000 of the boss's 100000 already: one attack kills it
			Transform battle = EnterBubai("bai", "丐帮");
			Transform entry = MainUICtroler.instance.panels[11].transform;
			// Before the kill the main UI entry shows bubai2, the same sprite it shows while the
			// boss is open.
			Assert.Equal("bubai2", entry.Find("tiao").GetComponent<UISprite>().spriteName);
			AttackAndContinue(battle);
			RunUntil(() => BubaiResultUI.Instance != null && BubaiResultUI.Instance.gameObject.activeSelf);
			Transform result = BubaiResultUI.Instance.transform;
			Assert.Equal("东方不败", Label(result.Find("name")));
			Assert.Equal("100000", Label(result.Find("shanghai")));
			Assert.Equal("100.00%", Label(result.Find("shanghaibi")));
			// The YuanShen and ShengWang below match these two prize counts, 500 and 20.
			Assert.Equal("x500", Label(result.Find("Slot1/num")));
			Assert.Equal("x20+0", Label(result.Find("Slot2/num")));
			Assert.Equal(500, School.YuanShen);
			Assert.Equal(20, School.ShengWang);
			// the main UI's entry shows it killed, counting down to the next boss
			Assert.Equal("bubai1", entry.Find("tiao").GetComponent<UISprite>().spriteName);
			// After the kill the entry counts down from one hour, allowing a few seconds to pass
			// before the label is read.
			Assert.Matches("^(01:00:00|00:59:5[0-9])$", Label(entry.Find("time")));
			Transform row = result.Find("DragPanel/UIGrid").GetChild(0);
			Assert.Equal("1", Label(row.Find("index")));
			Assert.Equal("丐帮", Label(row.Find("name")));
			Assert.Equal("100000(100.00%)", Label(row.Find("shanghai")));
			Assert.True(result.Find("paiming").gameObject.activeSelf);
			Assert.Equal("1", Label(result.Find("paiming")));
			// closed, the hub shows again
			Click(result.Find("ButtonClose"));
			RunUntil(() => QiYu.gameObject.activeSelf && !Loading.Instance.gameObject.activeSelf);
			Assert.True(QiYu.gameObject.activeSelf);
			Assert.False(Loading.Instance.gameObject.activeSelf);
			// the tab shown again: the boss is gone, its killer named; its ranking opens from there
			Transform panel = ShowBubaiAgain();
			RunUntil(() => panel.Find("close").gameObject.activeSelf);
			Assert.Equal("丐帮", Label(panel.Find("close/jisha/name")));
			Click(panel.Find("close/BtnView"));
			Transform tips = null;
			RunUntil(() => (tips = TanChuKuangControl.Instance.transform.Find("BubaiPaihangTips(Clone)")) != null);
			Assert.Equal("丐帮", Label(tips.Find("DragPanel/UIGrid").GetChild(0).Find("name")));
		}

		// Another tab, then the Bubai tab again: it asks for the boss anew.
		static Transform ShowBubaiAgain() {
			// Switching to another tab and back makes the Bubai tab show the boss as it now
			// stands.
			Click(QiYu.Find("DraggablePanel/UIGrid/QiandaoUI"));
			Click(QiYu.Find("DraggablePanel/UIGrid/BuBaiShenHuaUI"));
			return QiYu.Find("BuBaiShenHuaUI");
		}

		[Fact]
		public void AfterEnteringTheBattlefieldTheYuanShenStoreExchangesYuanShenForBloodLetters() {
			Transform battle = EnterBubai();
			// the battlefield's ranking is hidden until its button shows it
			Assert.False(battle.Find("Paihangbang").gameObject.activeSelf);
			Click(battle.Find("state/Btnpaihang"));
			Assert.True(battle.Find("Paihangbang").gameObject.activeSelf);
			Click(battle.Find("ButtonClose"));
			RunUntil(() => QiYu.gameObject.activeSelf);
			Transform panel = ShowBubaiAgain();
			RunUntil(() => panel.Find("Btnduihuan").gameObject.activeSelf);
			// Before the exchange the hub's letter count is 0.
			Assert.Equal("0", Label(panel.Find("xueshur/Num")));
			Click(panel.Find("Btnduihuan"));
			RunUntil(() => YuanShenStoreUI.instance != null);
			Transform store = YuanShenStoreUI.instance.transform;
			Transform item = store.Find("DaoJuPanel/DraggablePanel/UIGrid/YuanShenList_0/YuanShenItem_0");
			Assert.Equal("血书", Label(item.Find("info/Cao/LabelName")));
			Assert.Equal("可兑换2/2次", Label(item.Find("info/buylimit")));
			Assert.Equal("300", Label(store.Find("Label")));
			Click(item.Find("info/BtnDuihuan"));
			// The exchange costs 100 YuanShen (300 to 200), uses one of the two allowed exchanges,
			// and puts 5 of item 11000004 in the bag.
			RunUntil(() => Label(item.Find("info/buylimit")) == "可兑换1/2次" && KindUtil.GetBagGoodsNum(11000004) == 5);
			Assert.Equal("200", Label(store.Find("Label")));
			Assert.Equal(200, School.YuanShen);
			// back to the hub, which shows the boss with the letters now held
			Click(store.Find("ButtonReturn"));
			// The wait needs the store destroyed and the hub relabelled, so the check below reads
			// the refreshed count.
			RunUntil(() => YuanShenStoreUI.instance == null && Label(panel.Find("xueshur/Num")) == "5");
			Assert.True(panel.gameObject.activeInHierarchy);
			Assert.Equal("5", Label(panel.Find("xueshur/Num")));
		}
	}
}
