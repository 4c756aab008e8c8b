using System;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// The new-player guide: a new school's first step points at the first stage on the map; clicking it moves the guide on
	// and tells the server; at login it goes on from the first step the server does not keep; an account whose guide is done sees none.
	[Collection("Engine")]
	public class GuideTests : IDisposable
	{
		/// <summary>
		/// Made by NewSchool or by the test itself, so not readonly.
		/// </summary>
		GameSession session;

		public void Dispose() { session.Dispose(); }

		static Transform CreateScreen { get { return CreatPlayerUI.Instance.transform; } }
		static GuideManager Guide { get { return GuideManager.Instance; } }
		static Transform Stage1 { get { return GuanQiaManager.getSelf().mapBlockCon.transform.Find("xiaoguankaUI_1"); } }

		// Registers (the accounts changed as AccountsWith does), creates the school and chooses the first disciple: the main UI opens.
		void NewSchool(string chosen, params string[] swaps) {
			// No swaps: null, the default accounts.
			session = new GameSession(swaps.Length > 0 ? AccountsWith(swaps) : null);
			Type(LoginScreen.Find("Input_Name"), "newcomer");
			Type(LoginScreen.Find("Input_Pwd"), "secret");
			Click(LoginScreen.Find("Button_Register"));
			RunUntil(() => ServerGrid.childCount > 0);
			Click(ServerGrid.GetChild(0));
			RunUntil(() => CreatPlayerUI.Instance != null && CreatPlayerUI.Instance.gameObject.activeInHierarchy);
			Type(CreateScreen.Find("Input_Name"), "天山派");
			Click(CreateScreen.Find("Button_Create"));
			Transform offered = null;
			// The list must hold all three offered disciples before one is clicked by name.
			RunUntil(() => (offered = CreateScreen.Find("DiZiList")) != null && offered.childCount == 3);
			Click(offered.Find(chosen));
			// Twelve panels and the school's name on the head mark the main UI as built.
			RunUntil(() => MainUICtroler.instance.panels.Count == 12 && Label(Head.Find("name1")) == "天山派");
		}

		// Step n shown, with no award left open under it: clicks what it points at; the server keeps the step.
		// Returns what was clicked, as parent/name.
		string Step(int n) {
			// The longer limit covers steps that come after a battle.
			Assert.True(RunUntil(() => GuideManager.isShow && GuideManager.NowIndex == n, 30));
			Transform target = UICamera.CurrentGuidGameObject.transform;
			// The target may lie under an open award only when it is part of that award.
			Assert.True(!GetGoodsShowInfoControl.Instance.gameObject.activeSelf || target.parent.parent == GetGoodsShowInfoControl.Instance.transform);
			string named = target.parent.name + "/" + target.name;
			Click(target);
			// The server keeps step n at index n - 1.
			Assert.True(RunUntil(() => session.Servers.Accounts.Find("newcomer").school.guide[n - 1] == 1));
			return named;
		}

		static Transform Award { get { return GetGoodsShowInfoControl.Instance.transform.GetChild(0); } }

		[Fact]
		public void ANewSchoolsFirstStepPointsAtTheFirstStageAndClickingItMovesTheGuideOn() {
			NewSchool("10001");
			Assert.True(RunUntil(() => GuideManager.isShow));
			Assert.Equal(1, GuideManager.NowIndex);
			Assert.Same(Stage1.gameObject, UICamera.CurrentGuidGameObject);
			Assert.True(Guide.GuidHand.activeSelf);
			Assert.True(Guide.GuidQiu.activeSelf);
			// the hand's circle turns and its rings pulse; the map under it does not move
			GuidHandControler hand = Guide.GuidHand.GetComponent<GuidHandControler>();
			Frame.RunFor(0.5f);
			// Half a second turns the circle past 45 degrees and grows the rings past scale 1.
			Assert.True(hand.caiquan.transform.localEulerAngles.z > 45f);
			Assert.True(hand.baiquan1.transform.localScale.x > 1f);
			float x = Stage1.parent.localPosition.x;
			// The drag is sent straight to the stage; its parent's position must not change.
			Stage1.gameObject.SendMessage("OnDrag", new Vector2(-80, 0));
			Assert.Equal(x, Stage1.parent.localPosition.x);

			Click(Stage1);
			// The index moves on at once, before the server answers.
			Assert.Equal(2, GuideManager.NowIndex);
			Assert.False(GuideManager.isShow);
			Assert.False(Guide.GuidHand.activeSelf);
			Assert.Null(UICamera.CurrentGuidGameObject);
			// GUIDE_SET [29][1][1]: the server keeps step 1 done; the click still opens the stage
			Assert.True(RunUntil(() => session.Servers.Accounts.Find("newcomer").school.guide[0] == 1));
			// Step 2 is not kept until it is done.
			Assert.Equal(0, session.Servers.Accounts.Find("newcomer").school.guide[1]);
			Assert.True(RunUntil(() => GuanQiaUIControl.instance != null && GuanQiaUIControl.instance.gameObject.activeSelf));

			// step 2 on the stage panel: the first small level; its battle's result points at "continue" (step 3)
			Transform first = GuanQiaUIControl.instance.transform.Find("DraggablePanel/UIGrid/xiaoguanka_0");
			Assert.True(GuideManager.isShow);
			Assert.Same(first.gameObject, UICamera.CurrentGuidGameObject);
			Click(first);
			Assert.Equal(3, GuideManager.NowIndex);
			Assert.True(RunUntil(() => GuideManager.isShow, 30));
			Assert.Equal("ButtonContinue", UICamera.CurrentGuidGameObject.name);
			Assert.Equal("BattleResult(Clone)", UICamera.CurrentGuidGameObject.transform.parent.name);
			Assert.True(RunUntil(() => session.Servers.Accounts.Find("newcomer").school.guide[1] == 1));

			// the continue goes back to the stage panel under the battle's award: no hand until the award is closed,
			// then step 4 points at the panel's close, and the main UI's store is step 5
			Step(3);
			Assert.True(RunUntil(() => GuanQiaUIControl.instance.gameObject.activeSelf && GetGoodsShowInfoControl.Instance.gameObject.activeSelf));
			// Half a second with the award open gives the guide time to show, so its absence
			// counts.
			Frame.RunFor(0.5f);
			Assert.False(GuideManager.isShow);
			Click(Award.Find("ButtonClose"));
			Assert.Equal("xiaoguankaUI(Clone)/ButtonClose", Step(4));
			Assert.True(RunUntil(() => GuideManager.isShow));
			Assert.Same(MainUICtroler.instance.panels[3], UICamera.CurrentGuidGameObject);
			Assert.Equal(5, GuideManager.NowIndex);
		}

		[Fact]
		public void AtLoginTheGuideGoesOnFromStep5ThroughTheStoreTheLineUpTheNextStageItsEquipmentAndTheBag() {
			// steps 1-4 done, the first battle's award (level 101, a gift) in the bag
			NewSchool("10001", "\"guide\": [0, 0, 0, 0, ", "\"goods\": [ { \"id\": 11000015, \"num\": 1 } ], \"guide\": [1, 1, 1, 1, ");
			// the store: a recruit, its disciple accepted, the store closed
			Assert.Equal("Panel(Clone)/StoreUI", Step(5));
			Assert.Equal("RecruitPanel/ButtonRecruit3", Step(6));
			Assert.Equal("TipsRecruitApprentice(Clone)/ButtonAccept", Step(7));
			Assert.Equal("StoreUI(Clone)/ButtonClose", Step(8));
			// the line-up: its first slot, the recruited disciple put there, the line-up closed
			Assert.Equal("Shiji/Manoeuver", Step(9));
			Assert.Equal("Left/1", Step(10));
			Assert.Equal("info/diziShangZhenUI", Step(11));
			// The recruit, not 10001, is in the line-up's first slot.
			Assert.True(RunUntil(() => session.Servers.Accounts.Find("newcomer").school.disciples.Find(d => d.id != 10001).loc == 1));
			Assert.Equal("BuZhen/Close", Step(12));
			// the first big stage on the map, then its level to fight next (102, row 1: 101 and 102 are open)
			Assert.Equal("Item/xiaoguankaUI_1", Step(13));
			Assert.Equal("UIGrid/xiaoguanka_1", Step(14));
			Assert.Equal("BattleResult(Clone)/ButtonContinue", Step(15));
			// back on the stage panel, refreshed, with the award: an item of equipment (step 16 its close), then the stage panel's close
			Assert.True(RunUntil(() => GuanQiaUIControl.instance.gameObject.activeSelf && GuanQiaUIControl.instance.transform.Find("DraggablePanel/UIGrid/xiaoguanka_1/Star2").gameObject.activeSelf));
			Assert.Equal("TipEquip(Clone)/ButtonTurnoff", Step(16));
			Assert.Equal("xiaoguankaUI(Clone)/ButtonClose", Step(17));
			// the disciples: the first one's (the recruit in the line-up) weapon slot, the won sword put on, back to the list (closed by hand), then the bag's first item
			Assert.Equal("Shiji/diziListUI", Step(18));
			Assert.Equal("info/diziAboutUI", Step(19));
			Assert.Equal("diziInfoUI/slot_1", Step(20));
			Assert.Equal("ItemEquip_0/forgePanel", Step(21));
			// The sword 2100001 is worn by the recruit: neither 10001 nor unworn (0).
			Assert.True(RunUntil(() => session.Servers.Accounts.Find("newcomer").school.equips.Exists(e => e.id == 2100001 && e.dizi != 10001 && e.dizi != 0)));
			Assert.Equal("diziAboutUI(Clone)/diziIntroduceUI", Step(22));
			Assert.True(RunUntil(() => DiZiControl.Instance != null && DiZiControl.Instance.gameObject.activeSelf));
			// Not a guide step: the list is closed by hand before step 23 points at the bag.
			Click(DiZiControl.Instance.transform.Find("ButtonClose"));
			Assert.Equal("Panel/packageUI", Step(23));
			// the gift's contents, taken (the gift used), the bag closed, the first big stage on the map again
			Assert.Equal("info/ButtoUseing", Step(24));
			Assert.Equal("TipsGift(Clone)/ButtonUpgrade", Step(25));
			// The gift is gone or counted down to 0.
			Assert.True(RunUntil(() => !session.Servers.Accounts.Find("newcomer").school.goods.Exists(g => g.id == 11000015 && g.num > 0)));
			Assert.Equal("xingnangPanel/ButtonClose", Step(26));
			Assert.Equal("Item/xiaoguankaUI_1", Step(27));
		}

		[Fact]
		public void ASchoolThatChoseTheDrawOrdersFirstDiscipleRecruitsAnotherAtStep6() {
			// 10003 chosen, steps 1-4 done: the guide's free draw brings 10001, so its new-disciple tip is step 7
			NewSchool("10003", "\"guide\": [0, 0, 0, 0, ", "\"guide\": [1, 1, 1, 1, ");
			Assert.Equal("Panel(Clone)/StoreUI", Step(5));
			Assert.Equal("RecruitPanel/ButtonRecruit3", Step(6));
			Assert.Equal("TipsRecruitApprentice(Clone)/ButtonAccept", Step(7));
			// The guide's draw gave 10001 even though 10003 was chosen.
			Assert.True(session.Servers.Accounts.Find("newcomer").school.disciples.Exists(d => d.id == 10001));
			Assert.Equal("StoreUI(Clone)/ButtonClose", Step(8));
		}

		[Fact]
		public void AnAccountWhoseGuideIsDoneShowsNone() {
			session = new GameSession();
			LogInAsHero();
			// A second's run gives a guide time to appear, so its absence counts.
			Frame.RunFor(1);
			Assert.Equal(0, GuideManager.NowIndex);
			Assert.False(GuideManager.isShow);
			Assert.False(Guide.GuidHand.activeSelf);
			Assert.Null(UICamera.CurrentGuidGameObject);
		}
	}
}
