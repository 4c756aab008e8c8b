/*
 * Drives the arena and plunder screens by clicks, as a player would, on a fresh GameSession built
 * for each test, mostly with Level12 accounts so both screens are open to the hero account. Each
 * test opens its screen from the main UI's bottom-right menu. It then runs frames with RunUntil or
 * Frame.Run until the UI reflects the reply, and asserts on labels, on the client's School state,
 * or on the session's server-side accounts. Battles started from either screen are replayed to a
 * BattleResult under battleUI, whose continue must bring back the screen it came from. Rival and
 * Made find objects by the data they carry rather than by path.
 */
using System;
using com.game.common.game.model.vo.equip;
using com.game.common.game.model.vo.lunjian;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// The LunJian arena and plunder, opened from the main UI's bottom-right menu as a player does.
	[Collection("Engine")]
	public class LunJianLveDuoTests : IDisposable
	{
		/// <summary>
		/// Not readonly, because OpenArena, OpenPlunder or the test itself assigns it from
		/// different accounts; Dispose relies on every test having done so.
		/// </summary>
		GameSession session;

		// The school at level 12, where both open (ClientSpecialLimintCenter 302: 10, 303: 12); more arena rivals can be put before 岳不群.
		static string Level12(string rivals = "") {
			// The rival swap keeps the opening of the 岳不群 entry and puts rivals in front of it, so
			// an empty rivals leaves that text as it was, and each added entry must end in its own
			// comma, as the ranking test's entries do.
			return AccountsWith("\"level\": 3,", "\"level\": 12,", "{ \"id\": 4, \"name\": \"岳不群\"", rivals + "{ \"id\": 4, \"name\": \"岳不群\"");
		}

		public void Dispose() { session.Dispose(); }

		/// <summary>
		/// Both menu buttons are looked up here even below their unlock levels, which the refusal
		/// test relies on to get the notices instead of the screens.
		/// </summary>
		static Transform Menu(string button) { return MainUICtroler.instance.panels[4].transform.Find("Panel/" + button); }

		static Transform Arena { get { return LunJianControl.Instance.transform; } }

		/// <summary>
		/// Returns as soon as LunJianControl.Instance exists, after a new session with the level-12
		/// accounts and an optional rival list.
		/// </summary>
		void OpenArena(string rivals = "") {
			session = new GameSession(Level12(rivals));
			LogInAsHero();
			Click(Menu("lujianUI"));
			RunUntil(() => LunJianControl.Instance != null);
		}

		// The opponent's figure on the arena (the model with the player's data), clicked to show his popup.
		static Transform Rival(string name) {
			// Inactive objects are searched too. A figure counts only if its UIButtonEvents has a
			// target and carries a PlayerInfo with this playerName. The first match in hierarchy
			// order is returned, or null when none matches.
			foreach (UIButtonEvents e in Arena.GetComponentsInChildren<UIButtonEvents>(true))
				if (e.target != null && e.data is PlayerInfo && ((PlayerInfo)e.data).playerName == name) return e.transform;
			return null;
		}

		[Fact]
		public void AWonChallengeMovesTheRankAndHonour() {
			OpenArena();
			// zhujiao holds the school's rank in Labelnumber1 and its honour in Labelnumber2; both
			// change after the fight below.
			Transform zhujiao = Arena.Find("zhujiao");
			Assert.Equal("8", Label(zhujiao.Find("Labelnumber1")));
			Assert.Equal("100", Label(zhujiao.Find("Labelnumber2")));
			Assert.Equal("12级", Label(Arena.Find("labelHero/Labellevel")));
			Assert.Equal("3", Label(Arena.Find("BottomRight/LabelLeft")));
			Assert.Equal("5", Label(Arena.Find("BottomRight/LabelRight")));
			Click(Rival("令狐冲"));
			Transform popup = Arena.Find("luanjianPopup(Clone)");
			Assert.Equal("令狐冲", Label(popup.Find("Info/LabelName")));
			Frame.Run();
			Click(popup.Find("tiaozhan/Checkbox"));
			// the battle is replayed to its result, and the arena's labels show the rank taken and the honour won
			Transform result = null;
			// The ?. keeps the condition false instead of throwing while battleUI does not exist
			// yet. The loop also waits for the rank label to leave 8 for 5, so the asserts below
			// see the server's reply and not just the result screen.
			RunUntil(() => (result = GameObject.Find("UI Root (2D)/Camera/Anchor/UI/battleUI")?.transform.Find("BattleResult(Clone)")) != null && Label(zhujiao.Find("Labelnumber1")) == "5");
			Assert.Equal("5", Label(zhujiao.Find("Labelnumber1")));
			// One won fight: honour 100 becomes 130, and the challenges left on LabelLeft drop
			// from 3 to 2.
			Assert.Equal("130", Label(zhujiao.Find("Labelnumber2")));
			Assert.Equal("2", Label(Arena.Find("BottomRight/LabelLeft")));
			// the result's continue comes back to the arena
			Assert.False(Arena.gameObject.activeInHierarchy);
			Click(result.Find("ButtonContinue"));
			Frame.Run();
			Assert.True(Arena.gameObject.activeInHierarchy);
			Assert.False(GameObject.Find("UI Root (2D)/Camera/Anchor/UI/battleUI").activeSelf);
			Assert.Equal("5", Label(zhujiao.Find("Labelnumber1")));
		}

		[Fact]
		public void ATopTenNameOpensThePlayerAndHisPopupClosesForAnother() {
			OpenArena();
			// tapPlayer0 and labelPlayer1 are separate ways into the same popup, and each popup is
			// closed before the next is opened.
			Click(Arena.Find("RivalPlayer/back2/tapPlayer0"));
			Assert.Equal("独孤求败", Label(Arena.Find("luanjianPopup(Clone)/Info/LabelName")));
			Click(Arena.Find("luanjianPopup(Clone)/ButtonClose"));
			Frame.Run();
			Click(Arena.Find("RivalPlayer/back0/labelPlayer1"));
			Assert.Equal("岳不群", Label(Arena.Find("luanjianPopup(Clone)/Info/LabelName")));
			Click(Arena.Find("luanjianPopup(Clone)/ButtonClose"));
			// the refresh asks for the opponents again: the challenger's name holds the player as sent anew
			UIButtonEvents challenger = Arena.Find("RivalPlayer/back0/labelPlayer1").GetComponent<UIButtonEvents>();
			// The data object is held by reference. The refresh is proven only when a different
			// object is assigned, because the name stays 岳不群 either way.
			object before = challenger.data;
			Click(Arena.Find("BottomRight/ButtonUpdate"));
			Assert.True(RunUntil(() => challenger.data != before && ((PlayerInfo)challenger.data).playerName == "岳不群"));
			// the help page; its back shows the arena again
			Click(Arena.Find("ButtonHelp"));
			// The help opens as a SetUpUI clone under GUIManage and hides the arena while open;
			// its back button brings the arena back without any waiting.
			Transform help = GUIManage.Instance.transform.Find("SetUpUI(Clone)");
			Assert.Equal("论剑", Label(help.Find("Helper/Title")));
			Assert.False(Arena.gameObject.activeSelf);
			Click(help.Find("Helper/ButtonBack"));
			Assert.True(Arena.gameObject.activeSelf);
			// the arena's close shows the main UI again
			Click(Arena.Find("ButtonClose"));
			Assert.True(RunUntil(() => Head.gameObject.activeSelf));
		}

		[Fact]
		public void TheSchoolsOwnFigureShowsItsRecordAndOpensTheLineUpWhichClosesBackToTheArena() {
			OpenArena();
			// Clicks every figure whose PlayerInfo has isHero set, inactive ones included; the
			// popup then expected is the school's own, with 逍遥派 and a record of 2场.
			foreach (UIButtonEvents e in Arena.GetComponentsInChildren<UIButtonEvents>(true))
				if (e.data is PlayerInfo && ((PlayerInfo)e.data).isHero) Click(e.transform);
			Transform popup = Arena.Find("luanjianPopup(Clone)");
			Assert.Equal("逍遥派", Label(popup.Find("Info/LabelName")));
			Assert.Equal("2场", Label(popup.Find("Info/Label4")));
			Click(popup.Find("buzheng/ButtonBuzheng"));
			// The line-up opened from this popup hides the arena, and its BuZhen close must lead
			// back to the arena rather than to the main UI.
			Transform lineUp = GUIManage.Instance.transform.Find("Manoeuver(Clone)");
			Assert.False(Arena.gameObject.activeInHierarchy);
			Click(lineUp.Find("BuZhen/Close"));
			Assert.True(RunUntil(() => Arena.gameObject.activeInHierarchy));
		}

		[Fact]
		public void TheRankingListsThePlayersInTheirOrderTenAPage() {
			// eight more rivals, ranked 21 to 28: two pages
			string more = "";
			// Adds eight rivals with ids and index values 20 through 27, each with one disciple.
			// With the four players the list shows otherwise (the report test waits for four
			// rows), that gives twelve rows: ten on page 1 and two on page 2, hence 1/2 and then
			// 2/2.
			for (int i = 20; i < 28; i++) more += "{ \"id\": " + i + ", \"name\": \"路人" + i + "\", \"index\": " + i + ", \"team\": [ { \"id\": 10002, \"loc\": 1 } ] }, ";
			OpenArena(more);
			Click(Arena.Find("left/ButtonPaiMing"));
			Transform page = GUIManage.Instance.transform.Find("lunjianpaihangUI(Clone)");
			Transform grid = page.Find("Panel/UIGrid");
			RunUntil(() => grid.childCount == 10);
			Assert.Equal(10, grid.childCount);
			Assert.False(Arena.gameObject.activeSelf);
			// Rank 8 is the same rank zhujiao shows in the challenge test before any fight.
			Assert.Equal("您的排名：8", Label(page.Find("LabelPaiMing")));
			Assert.Equal("1/2", Label(page.Find("LabelPage")));
			Assert.Equal("独孤求败", Label(grid.Find("LunJianitem0/LabelName")));
			Assert.Equal("5", Label(grid.Find("LunJianitem1/LabelNumber")));
			Assert.Equal("逍遥派", Label(grid.Find("LunJianitem2/LabelName")));
			Assert.Equal("13", Label(grid.Find("LunJianitem3/LabelNumber")));

			// the next page; the goto (its label at 1) back to the first
			Click(page.Find("ButtonDown"));
			RunUntil(() => Label(page.Find("LabelPage")) == "2/2");
			Frame.Run();
			Assert.Equal(2, grid.childCount);
			// 路人27, the last rival added, is the second of page two's two rows.
			Assert.Equal("路人27", Label(grid.Find("LunJianitem1/LabelName")));
			Click(page.Find("ButtonGoto"));
			RunUntil(() => Label(page.Find("LabelPage")) == "1/2");
			Frame.Run();
			Assert.Equal(10, grid.childCount);
		}

		[Fact]
		public void TheDailyAwardIsGivenOnceAndTheSecondClaimIsRefused() {
			OpenArena();
			Click(Arena.Find("left/Buttonreaward"));
			Transform award = Arena.Find("luanjianAward(Clone)");
			Frame.Run();
			// The row named 12 holds the claimable award; its Checkbox is looked up again after
			// the claim because the row is rebuilt.
			Transform box = award.Find("Panel/UIGrid/12/Checkbox");
			Assert.Equal("可领取昨日排名奖励", Label(award.Find("LabelName")));
			Click(box);
			RunUntil(() => Label(award.Find("LabelName")) == "每天可在24点整领取当日奖励");
			// goodsList[1] rises to 5 with the claim and must still be 5 after the refused second
			// click.
			Assert.Equal(5, School.goodsList[1].num);
			// the award's slot is made anew and its box can no longer be ticked
			Frame.Run();
			box = award.Find("Panel/UIGrid/12/Checkbox");
			Click(box);
			Frame.RunFor(1);
			// After a full second of frames the box is still unticked and the count unchanged, so
			// the second claim was refused.
			Assert.False(box.GetComponent<UICheckbox>().isChecked);
			Assert.Equal(5, School.goodsList[1].num);
		}

		[Fact]
		public void AnOpponentsDetailsShowHisDisciples() {
			OpenArena();
			Click(Rival("令狐冲"));
			Frame.Run();
			Click(Arena.Find("luanjianPopup(Clone)/tiaozhan/Button"));
			Transform about = null;
			// The page can exist before CurrentDiZiInfo is set, so both are awaited. isOther marks
			// the page as another player's. Disciple 10003 is shown, with a matching 0_10003 entry
			// in the selector grid.
			RunUntil(() => (about = GUIManage.Instance.transform.Find("diziAboutUI(Clone)")) != null && DiZiAboutControl.Instance.CurrentDiZiInfo != null);
			Assert.True(DiZiAboutControl.Instance.isOther);
			Assert.Equal(10003, DiZiAboutControl.Instance.CurrentDiZiInfo.showId);
			Assert.NotNull(about.Find("SelectCharacter/UIGrid/0_10003"));
			Assert.False(Arena.gameObject.activeSelf);
			// the page's back button: the arena again
			Click(about.Find("diziIntroduceUI"));
			Frame.Run();
			Assert.True(Arena.gameObject.activeSelf);
			// Going back removes the page clone from GUIManage as well as showing the arena again.
			Assert.Null(GUIManage.Instance.transform.Find("diziAboutUI(Clone)"));
		}

		[Fact]
		public void AReportReplaysItsBattleAndReturnsToTheArena() {
			OpenArena();
			Click(Arena.Find("left/ButtonPaiMing"));
			Transform page = GUIManage.Instance.transform.Find("lunjianpaihangUI(Clone)");
			// With no added rivals the ranking holds four players.
			RunUntil(() => page.Find("Panel/UIGrid").childCount == 4);
			// 令狐冲 (second) fought the school last and lost: his report, replayed to the won result's banner and stars
			Click(page.Find("Panel/UIGrid/LunJianitem1/ButtonDetailed"));
			Transform result = null;
			RunUntil(() => (result = GameObject.Find("UI Root (2D)/Camera/Anchor/UI/battleUI")?.transform.Find("BattleResult(Clone)")) != null);
			// The third star's checkmark is the last thing awaited; the dasheng banner is expected
			// to be active by then.
			Assert.True(RunUntil(() => result.Find("Checkbox3/Checkmark").gameObject.activeSelf));
			Assert.True(result.Find("Sprite (dasheng)").gameObject.activeSelf);
			Click(result.Find("ButtonContinue"));
			Frame.Run();
			Assert.False(GameObject.Find("UI Root (2D)/Camera/Anchor/UI/battleUI").activeSelf);
			Assert.True(page.gameObject.activeInHierarchy);
			Click(page.Find("ButtonClose"));
			Frame.Run();
			Assert.True(Arena.gameObject.activeInHierarchy);
		}

		[Fact]
		public void TheZhengBaListShowsTheRankingAndItsAwardIsClaimedOnce() {
			OpenArena();
			Click(Arena.Find("left/ButtonZhengBa"));
			Transform page = null;
			// The ZhengBa page opens on its ranking tab with two rows and hides the arena. Row 0
			// is claimable; row 1 shows a rank requirement and its reward.
			RunUntil(() => (page = GUIManage.Instance.transform.Find("LunjianPaimingUI(Clone)")) != null && page.Find("Panel/UIGrid").childCount == 2);
			Assert.False(Arena.gameObject.activeSelf);
			Assert.Equal("需论剑排名3", Label(page.Find("Panel/UIGrid/LunJianZhengBaItem1/infoRanking/Label4")));
			Assert.Equal("元气丹x1", Label(page.Find("Panel/UIGrid/LunJianZhengBaItem1/infoRanking/Label1")));
			Assert.Equal("可领取", Label(page.Find("Panel/UIGrid/LunJianZhengBaItem0/infoRanking/Button/Label4")));
			Click(page.Find("Panel/UIGrid/LunJianZhengBaItem0/infoRanking/Button"));
			// The claim raises goodsList[1] to 5. One frame later the row has been rebuilt, so its
			// button is looked up again rather than reused.
			RunUntil(() => School.goodsList[1].num == 5);
			Frame.Run();
			// made anew as claimed: its button no longer claims
			Transform button = page.Find("Panel/UIGrid/LunJianZhengBaItem0/infoRanking/Button");
			Assert.NotEqual("可领取", Label(button.Find("Label4")));
			// Clicking the spent button must change nothing, checked after a second of frames.
			Click(button);
			Frame.RunFor(1);
			Assert.Equal(5, School.goodsList[1].num);
			// the level tab lists its award, the ranking tab its two again
			Click(page.Find("Tab/ButtonLevel"));
			Frame.Run();
			Assert.Equal(1, page.Find("Panel/UIGrid").childCount);
			Assert.Equal("需论剑等级20", Label(page.Find("Panel/UIGrid/LunJianZhengBaItem0/infoLevel/Label4")));
			Click(page.Find("Tab/ButtonRanking"));
			Frame.Run();
			Assert.Equal(2, page.Find("Panel/UIGrid").childCount);
			Click(page.Find("ButtonClose"));
			Frame.Run();
			Assert.True(Arena.gameObject.activeInHierarchy);
		}

		[Fact]
		public void BelowTheirLevelsTheArenaAndPlunderDoNotOpen() {
			// The default accounts keep the school at level 3, under both thresholds. Each click
			// only raises its notice, and neither screen's clone appears even after a second of
			// frames.
			session = new GameSession();
			LogInAsHero();
			Click(Menu("lujianUI"));
			Assert.Equal("队伍等级需10级开启", Notice);
			Click(Menu("lveduoUI"));
			Assert.Equal("亲，等级小于12级，你不能进入掠夺", Notice);
			Frame.RunFor(1);
			Assert.Null(GUIManage.Instance.transform.Find("lujianUI(Clone)"));
			Assert.Null(GUIManage.Instance.transform.Find("lveduoUI(Clone)"));
		}

		/// <summary>
		/// Looked up on every use because the screen is a clone under GUIManage; it is null while
		/// plunder is closed, so OpenPlunder's condition checks for null before reading the grid.
		/// </summary>
		static Transform Plunder { get { return GUIManage.Instance.transform.Find("lveduoUI(Clone)"); } }

		void OpenPlunder() {
			session = new GameSession(Level12());
			LogInAsHero();
			Click(Menu("lveduoUI"));
			// Ready once the fragment grid shows its two entries.
			RunUntil(() => Plunder != null && Plunder.Find("Panel/UIGrid").childCount == 2);
		}

		// The attack is replayed to its won result; leaving it returns to plunder (lveduoControl.BattleReslut), which lists the
		// fragment won and shows the cards: the card turned gives its goods.
		[Fact]
		public void APlunderWonAddsTheFragmentToTheListAndACardIsTurned() {
			OpenPlunder();
			// 青钢剑 is shown first: its three pieces are LeftItem 1, 4 and 5, the second one missing
			Assert.Equal("1", Label(Plunder.Find("LeftItem/1/Tips/Label")));
			Assert.False(Plunder.Find("LeftItem/4/Tips").gameObject.activeSelf);
			Click(Plunder.Find("LeftItem/4"));
			Transform list = null;
			RunUntil(() => (list = GUIManage.Instance.transform.Find("lveduoduishouUI(Clone)")) != null && Label(list.Find("duishouList/duishouItem_0/LabelName")) == "田伯光");
			Assert.Equal("10", Label(list.Find("duishouList/duishouItem_0/LabelLevel")));
			// yuanqi starts at 10 of 20; the head's 9/20 at the end checks that the attack spent
			// it.
			Assert.Equal("10/20", Label(list.Find("yuanqi")));
			Frame.RunFor(2);
			Click(list.Find("duishouList/duishouItem_0/ButtonQiangDuo"));
			Transform result = null;
			RunUntil(() => (result = GameObject.Find("UI Root (2D)/Camera/Anchor/UI/battleUI")?.transform.Find("BattleResult(Clone)")) != null);
			Assert.Equal("dasheng", result.Find("Sprite (dasheng)").GetComponent<UISprite>().spriteName);
			Click(result.Find("ButtonContinue"));
			Transform cards = null;
			// After continue, both the cards tip and LeftItem/4's now-visible Tips are awaited. By
			// then plunder is active again and the opponents list is gone.
			RunUntil(() => (cards = TanChuKuangControl.Instance.transform.Find("fanpaiziTips(Clone)")) != null && Plunder.Find("LeftItem/4/Tips").gameObject.activeSelf);
			Assert.True(Plunder.gameObject.activeSelf);
			Assert.Null(GUIManage.Instance.transform.Find("lveduoduishouUI(Clone)"));
			Assert.Equal("1", Label(Plunder.Find("LeftItem/4/Tips/Label")));
			Assert.StartsWith("成功掠夺", Label(cards.Find("Label")));
			// the second card: 2 lamian (13000005, 3 in the bag)
			Click(cards.Find("slot1"));
			RunUntil(() => School.goodsList[1].num == 5);
			Assert.True(cards.Find("one").gameObject.activeSelf);
			// the attack took one yuanqi: the main UI's head shows it once plunder is closed
			Click(Plunder.Find("ButtonClose"));
			Assert.True(RunUntil(() => Head.gameObject.activeInHierarchy));
			Assert.Equal("9/20", Label(Head.Find("Label2")));
		}

		[Fact]
		public void CombiningAFullSetMakesTheItemAndEmptiesTheFragments() {
			OpenPlunder();
			// the formation fragments' tab: the school has none
			Click(Plunder.Find("Tab/2"));
			Assert.Equal("没有阵法碎片", Notice);
			// Selecting set 2100001 shows 1 as the number that can be combined; combining must
			// bring this to 0.
			Click(Plunder.Find("Panel/UIGrid/2100001"));
			Assert.Equal("1", Label(Plunder.Find("enableCreateNumber")));
			// the set's item opens its equipment tip, with one 关闭 that closes it back to plunder
			Click(Plunder.Find("RightItem"));
			Assert.True(Tips.Instance.transform.Find("ZhuangBie").gameObject.activeSelf);
			Assert.Contains("铁剑", Label(Tips.Instance.commonObj.transform.Find("LabelName")));
			Assert.True(Tips.Instance.oneObj.activeSelf);
			Assert.Equal("关闭", Label(Tips.Instance.oneObj.transform.Find("Button/Label")));
			Click(Tips.Instance.oneObj.transform.Find("Button"));
			Assert.False(Tips.Instance.gameObject.activeSelf);
			Assert.True(Plunder.gameObject.activeInHierarchy);
			// ButtonPinHe's liang child is lit while a combine is possible, and its hui child
			// shows once none is left.
			Assert.True(Plunder.Find("ButtonPinHe/liang").gameObject.activeSelf);
			// The item count is taken from the client before combining; afterwards both the
			// client's and the server's counts must be one higher.
			int before = System.Linq.Enumerable.Count(School.equipList.Values, e => e.equipId == 2100001);
			Click(Plunder.Find("ButtonPinHe"));
			RunUntil(() => Label(Plunder.Find("enableCreateNumber")) == "0");
			Assert.Equal(before + 1, System.Linq.Enumerable.Count(School.equipList.Values, e => e.equipId == 2100001));
			Assert.Equal(before + 1, session.Servers.Accounts.Find("hero").school.equips.FindAll(e => e.id == 2100001).Count);
			// The pieces used by the combine lose their Tips, including LeftItem 1 and 6.
			Assert.False(Plunder.Find("LeftItem/1/Tips").gameObject.activeSelf);
			Assert.False(Plunder.Find("LeftItem/6/Tips").gameObject.activeSelf);
			Assert.True(Plunder.Find("ButtonPinHe/hui").gameObject.activeSelf);

			// the item made (own id 4) is whole: 张无忌 wears it from his weapon slot and takes it off, and it sells for what its dialog shows
			Click(Plunder.Find("ButtonClose"));
			RunUntil(() => Head.gameObject.activeInHierarchy);
			ClickInList("张无忌", "diziAboutUI");
			Transform about = null, weapon = null;
			RunUntil(() => DiZiAboutControl.Instance != null && (about = DiZiAboutControl.Instance.transform).gameObject.activeInHierarchy);
			Click(weapon = about.Find("Panel/diziInfoUI/slot_1"));
			// The made item is found by own id 4 rather than by position, because the school's
			// other 铁剑 has the same equipId 2100001.
			RunUntil(() => DiZiEquipControl.Instance != null && Made(DiZiEquipControl.Instance.transform, 4) != null);
			Click(Made(DiZiEquipControl.Instance.transform, 4).Find("forgePanel"));
			Assert.True(RunUntil(() => Label(weapon.Find("name")) == "铁剑" && about.gameObject.activeSelf));
			// The weapon slot slot_1 corresponds to the disciple's equip[0], which must now hold
			// own id 4.
			Assert.Equal(4, School.diZiList[10001].equip[0].onlyId);
			Click(weapon);
			RunUntil(() => Tips.Instance != null && Label(Tips.Instance.threeObj.transform.Find("Button3/Label")) == "卸下");
			Click(Tips.Instance.threeObj.transform.Find("Button3"));
			// Taking it off clears the slot's name label.
			Assert.True(RunUntil(() => Label(weapon.Find("name")) == ""));
			Click(about.Find("ButtonClose"));
			RunUntil(() => Head.gameObject.activeInHierarchy);
			Click(MainUICtroler.instance.panels[2].transform.Find("equipUI"));
			RunUntil(() => EquipControl.Instance != null && Made(EquipControl.Instance.transform, 4) != null);
			Click(Made(EquipControl.Instance.transform, 4).Find("info/Box"));
			Click(Tips.Instance.twoObj.transform.Find("Button1"));
			Transform confirm = TanChuKuangControl.Instance.transform.Find("sellEquipTips(Clone)");
			// The dialog's 1000 must match the money actually gained, and the sold item must leave
			// equipList.
			Assert.Equal("1000", Label(confirm.Find("yinliang")));
			long money = School.money;
			Click(confirm.Find("ButtonConfirm"));
			Assert.True(RunUntil(() => School.money == money + 1000 && !School.equipList.ContainsKey(4)));
		}

		// The screen's shown item holding the school's equipment with this own id.
		static Transform Made(Transform screen, long onlyId) {
			// Inactive components are scanned, but only items active in the hierarchy count, so
			// hidden copies holding the same equipment are skipped. GameProperty must be an
			// EquipVO2 with this onlyId. The first match in hierarchy order is returned, or null
			// when none matches.
			foreach (GUIItem g in screen.GetComponentsInChildren<GUIItem>(true))
				if (g.gameObject.activeInHierarchy && g.GameProperty is EquipVO2 && ((EquipVO2)g.GameProperty).onlyId == onlyId) return g.transform;
			return null;
		}
	}
}
