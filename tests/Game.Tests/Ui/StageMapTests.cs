using System;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// The stage map, a stage's panel, its battles (the stand-in's stages.json) and the way back to the map.
	[Collection("Engine")]
	public class StageMapTests : IDisposable
	{
		GameSession session;

		public void Dispose() { session.Dispose(); }

		// The hero account, changed by replacing text of accounts.json (pairs: from, to).
		void Start(params string[] swaps) {
			// With no pairs, null is passed and the account is the file's own.
			session = new GameSession(swaps.Length > 0 ? AccountsWith(swaps) : null);
			LogInAsHero();
		}

		/// <summary>
		/// Big stage 2 is the map's child "xiaoguankaUI_2".
		/// </summary>
		static Transform Block(int big) { return GuanQiaManager.getSelf().mapBlockCon.transform.Find("xiaoguankaUI_" + big); }
		// Children that are there (Find would make a missing one on the blank scene objects).
		static Transform Child(Transform t, string name) {
			// A null parent gives null, so Result is null while there is no battleUI at all.
			if (t != null) foreach (Transform c in t) if (c.name == name) return c;
			return null;
		}
		static Transform BattleUI { get { return Child(GUIManage.Instance.transform, "battleUI"); } }
		static Transform Result { get { return Child(BattleUI, "BattleResult(Clone)"); } }

		// Clicks the big stage on the map, then its small level's row on the stage panel.
		static void Fight(int big, int row) {
			Click(Block(big));
			Assert.True(RunUntil(() => GuanQiaUIControl.instance != null && GuanQiaUIControl.instance.gameObject.activeSelf));
			Click(GuanQiaUIControl.instance.transform.Find("DraggablePanel/UIGrid/xiaoguanka_" + row));
		}

		// The result's continue goes back to the stage panel; its close goes back to the map.
		static void Continue() {
			Click(Result.Find("ButtonContinue"));
			Assert.True(RunUntil(() => GuanQiaUIControl.instance.gameObject.activeSelf));
			Click(GuanQiaUIControl.instance.transform.Find("ButtonClose"));
			// The map is back once the stage panel's instance is gone and panels[9] is active
			// again.
			Assert.True(RunUntil(() => GuanQiaUIControl.instance == null && MainUICtroler.instance.panels[9].activeSelf));
		}

		[Fact]
		public void AWonStageBattleUpdatesTheSchoolAndOpensTheNextStage() {
			// one disciple in the line-up: the stage's turns for a second fighter are left out
			Start("\"loc\": 2,", "\"loc\": 0,");
			// Before the win, stage 2's block has no target, so clicking it does nothing.
			Assert.Null(Block(2).GetComponent<UIButtonMessage>().target);
			Fight(1, 1);
			Assert.True(RunUntil(() => Result != null && Result.Find("Checkbox2/Checkmark").gameObject.activeSelf, 30));
			Assert.Equal("+30", Label(Result.Find("weiwang")));
			Assert.Equal("+150", Label(Result.Find("money")));
			Assert.False(Result.Find("Checkbox3/Checkmark").gameObject.activeSelf);

			// back on the stage panel, refreshed: the level fought has its 2 stars
			Click(Result.Find("ButtonContinue"));
			Transform fought = null;
			// fought is set inside the wait so that Star3 can be checked on the same row
			// afterwards.
			Assert.True(RunUntil(() => GuanQiaUIControl.instance.gameObject.activeSelf && (fought = GuanQiaUIControl.instance.transform.Find("DraggablePanel/UIGrid/xiaoguanka_1")).Find("Star2").gameObject.activeSelf));
			Assert.False(fought.Find("Star3").gameObject.activeSelf);
			Click(GuanQiaUIControl.instance.transform.Find("ButtonClose"));
			Assert.True(RunUntil(() => MainUICtroler.instance.panels[9].activeSelf));
			// 5000 silver before, plus the 150 shown on the result, makes 5150.
			Assert.Equal("银币：5150", Label(Mount.Find("money")));
			Assert.StartsWith("150/", Label(Head.Find("Label1")));
			Assert.StartsWith("24/", Label(Head.Find("Label3")));
			Assert.False(BattleUI.gameObject.activeSelf);
			// The won stage opens the next one: its block now sends to GuanQiaManager.
			Assert.Same(GuanQiaManager.getSelf().gameObject, Block(2).GetComponent<UIButtonMessage>().target);
			Assert.Equal(2, School.bigLvList.Count);
			// the award: a new iron sword (its first level's +20) among the school's equipment (3 before), kept by the server
			Transform award = Child(GetGoodsShowInfoControl.Instance.transform, "TipEquip(Clone)");
			Assert.NotNull(award);
			Assert.Equal("+20", Label(award.Find("Label1")));
			Assert.Equal(4, School.equipList.Count);
			Assert.True(School.equipList.ContainsKey(4) && School.equipList[4].equipId == 2100001);
			// The server's school holds the same four pieces as the client's.
			Assert.Equal(4, session.Servers.Accounts.Find("hero").school.equips.Count);
		}

		// A drag on a stage's block, as NGUI sends it (press, drag, release), then a frame.
		static void Drag(Transform block, float dx) {
			block.gameObject.SendMessage("OnPress", true);
			block.gameObject.SendMessage("OnDrag", new Vector2(dx, 0));
			block.gameObject.SendMessage("OnPress", false);
			Frame.Run();
		}

		[Fact]
		public void TheMapIsDraggedWithinItsEnds() {
			Start();
			Frame.Run();
			Transform map = GuanQiaManager.getSelf().mapBlockCon.transform;
			// the map starts at its left end (MapControl): its first piece (1024 wide) from the screen's left edge (960 wide)
			Assert.Equal(33f, map.localPosition.x);
			// 33 - 80 = -47.
			Drag(Block(1), -80);
			Assert.Equal(-47f, map.localPosition.x);
			// -47 + 200 would be 153, but the left end stops it at 32.
			Drag(Block(1), 200);
			Assert.Equal(32f, map.localPosition.x);
			// its right end: the third piece's right edge at the screen's right edge
			Drag(Block(1), -5000);
			// 480 - 2.5 × 1024 = -2080: half the screen minus two and a half pieces.
			Assert.Equal(480f - 2.5f * 1024, map.localPosition.x);
			Drag(Block(1), -80);
			// Dragging further left past the end leaves it at -2080.
			Assert.Equal(480f - 2.5f * 1024, map.localPosition.x);
			// a drag's release is no click on the stage: the map stays
			Click(Block(1));
			Frame.RunFor(1);
			Assert.True(MainUICtroler.instance.panels[9].activeSelf);
		}

		[Fact]
		public void AtTheFourthBigStageTheMapOpensOnThatStage() {
			// Big stages 2, 3 and 4 are added after the first one's list, so the account has
			// reached the fourth.
			Start("{ \"id\": 102 } ] } ] } ],", "{ \"id\": 102 } ] } ] }, { \"id\": 2 }, { \"id\": 3 }, { \"id\": 4 } ],");
			Frame.RunFor(1);
			// the fourth stage's block (x 1600 on the map) is on the screen (960 wide, centred on 0), not left of the map's left end
			float x = GuanQiaManager.getSelf().transform.localPosition.x + Block(4).parent.localPosition.x + Block(4).localPosition.x;
			Assert.InRange(x, -480f, 480f);
		}

		[Fact]
		public void NoodlesOnceALineGiveStamina() {
			Start();
			Click(Block(1));
			Assert.True(RunUntil(() => GuanQiaUIControl.instance != null));
			Transform panel = GuanQiaUIControl.instance.transform;
			Assert.StartsWith("30/", Label(panel.Find("LabelTiLi")));
			Click(panel.Find("ButtonNoodle"));
			Assert.True(RunUntil(() => Label(panel.Find("LabelTiLi")).StartsWith("50/")));
			Assert.False(panel.Find("ButtonNoodle").gameObject.activeSelf);
			Assert.Equal(50, School.tiLi);
		}

		[Fact]
		public void AFullStarsLineGivesItsRewardOnce() {
			Start("{ \"id\": 101 }, { \"id\": 102 }", "{ \"id\": 101, \"star\": 3 }, { \"id\": 102, \"star\": 3 }");
			Click(Block(1));
			Assert.True(RunUntil(() => GuanQiaUIControl.instance != null));
			Transform button = GuanQiaUIControl.instance.transform.Find("ButtonManXing");
			Assert.True(button.gameObject.activeSelf);
			Click(button);
			Assert.True(RunUntil(() => !button.gameObject.activeSelf));
			// The account's 2 of 13000006 plus a reward of 2 makes 4.
			Assert.Equal(4, KindUtil.GetBagGoodsNum(13000006));
		}

		[Fact]
		public void TriesUsedUpAreClearedWithTheItem() {
			// This adds one 13000007 and sets level 101's count to 10, so today's tries for it are
			// used up.
			Start("{ \"id\": 13000006, \"num\": 2 },", "{ \"id\": 13000006, \"num\": 2 }, { \"id\": 13000007, \"num\": 1 },",
				"{ \"id\": 101 }", "{ \"id\": 101, \"count\": 10 }");
			Fight(1, 0);
			Frame.RunFor(1);
			Transform tips = Child(TanChuKuangControl.Instance.transform, "xiaoguankaTips(Clone)");
			Assert.StartsWith("关卡挑战次数已达到今日上限", Label(tips.Find("Label1")));
			Click(tips.Find("ButtonConfirm"));
			Transform row = GuanQiaUIControl.instance.transform.Find("DraggablePanel/UIGrid/xiaoguanka_0");
			// The row changes only after the server answers the purchase.
			Assert.True(RunUntil(() => Label(row.Find("LabelCount")) == "10/10"));
			Assert.Equal("购买成功", Notice);
			// The single item is used up.
			Assert.Equal(0, KindUtil.GetBagGoodsNum(13000007));
			Assert.Null(BattleUI);
		}

		[Fact]
		public void TooLittleStaminaShowsTheRefusalAndStartsNoBattle() {
			// 2 stamina is too little for the fight.
			Start("\"tiLi\": 30,", "\"tiLi\": 2,");
			Fight(1, 0);
			Frame.RunFor(1);
			Transform tips = TanChuKuangControl.Instance.transform.Find("GuanqiaNumTips(Clone)");
			Assert.NotNull(tips);
			Assert.StartsWith("使用", Label(tips.Find("Label1")));
			Assert.Null(BattleUI);
			Assert.Equal(2, School.tiLi);
		}

		[Fact]
		public void ALostBattleShowsTheLoss() {
			// A big stage 2 with small levels 201 and 202 goes in before stage 1, so Fight(2, 0)
			// fights 201.
			Start("\"bigLevels\": [ { \"id\": 1,", "\"bigLevels\": [ { \"id\": 2, \"types\": [ { \"type\": 1, \"small\": [ { \"id\": 201 }, { \"id\": 202 } ] } ] }, { \"id\": 1,");
			Fight(2, 0);
			Assert.True(RunUntil(() => Result != null, 30));
			Frame.RunFor(1);
			Assert.NotEqual("", Label(Result.Find("tisheng1/Label")));
			// A loss shows no weiwang gain.
			Assert.True(string.IsNullOrEmpty(Label(Result.Find("weiwang"))));
			Continue();
			// A loss also gives no silver: it is still 5000.
			Assert.Equal("银币：5000", Label(Mount.Find("money")));
		}

		[Fact]
		public void AStageStoryIsShownBeforeItsFirstBattleOnly() {
			PlayerPrefs.SetInt("Juqing_2", 0); // this device has not shown 竹林's story yet
			Start();
			Fight(1, 1);
			Assert.True(RunUntil(() => Result != null, 30));
			Continue();

			// 竹林 (big level 2) has a story in JuQingConfigData: its lines come before the battle, a click on the background goes on
			Fight(2, 1);
			// The story's lines are made under GUIManage's parent, not under GUIManage, and move
			// on with clicks on the background texture.
			Transform stage = GUIManage.Instance.transform.parent, bg = PublicBGCtroler.instance.UiTextureBG.transform;
			Assert.True(RunUntil(() => Child(stage, "_LRoleDL") != null && Child(stage, "_LRoleDL").gameObject.activeSelf));
			Assert.Equal("[000000]竹林深处，何人拦路？[-]", Label(Child(stage, "_LRoleDL").Find("Label")));
			Assert.False(BattleUI.gameObject.activeSelf);
			Click(bg);
			Assert.Equal("[000000]此路是我开！[-]", Label(Child(stage, "_RRoleDL").Find("Label")));
			Click(bg);
			Assert.Equal("[000000]那就手底下见真章！[-]", Label(Child(stage, "_LRoleDL").Find("Label")));
			Click(bg);
			Assert.True(RunUntil(() => Result != null, 30));
			// The lines are gone once the battle has ended.
			Assert.Null(Child(stage, "_LRoleDL"));
			Continue();

			// the story was shown: the next battle there starts at once
			Fight(2, 1);
			Assert.True(RunUntil(() => BattleUI.gameObject.activeSelf));
			Assert.Null(Child(stage, "_LRoleDL"));
		}
	}
}
