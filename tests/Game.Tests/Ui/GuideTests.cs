using System;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// J20: the new-player guide: a new school's first step points at the first stage on the map; clicking it moves the guide on
	// and tells the server; an account whose guide is done sees none.
	[Collection("Engine")]
	public class GuideTests : IDisposable
	{
		readonly GameSession session = new GameSession();

		public void Dispose() { session.Dispose(); }

		static Transform CreateScreen { get { return CreatPlayerUI.Instance.transform; } }
		static GuideManager Guide { get { return GuideManager.Instance; } }
		static Transform Stage1 { get { return GuanQiaManager.getSelf().mapBlockCon.transform.Find("xiaoguankaUI_1"); } }

		// Registers, creates the school and chooses the first disciple: the main UI opens.
		static void NewSchool() {
			Type(LoginScreen.Find("Input_Name"), "newcomer");
			Type(LoginScreen.Find("Input_Pwd"), "secret");
			Click(LoginScreen.Find("Button_Register"));
			RunUntil(() => ServerGrid.childCount > 0);
			Click(ServerGrid.GetChild(0));
			RunUntil(() => CreatPlayerUI.Instance != null && CreatPlayerUI.Instance.gameObject.activeInHierarchy);
			Type(CreateScreen.Find("Input_Name"), "天山派");
			Click(CreateScreen.Find("Button_Create"));
			Transform offered = null;
			RunUntil(() => (offered = CreateScreen.Find("DiZiList")) != null && offered.childCount == 3);
			Click(offered.Find("10001"));
			RunUntil(() => MainUICtroler.instance.panels.Count == 12 && Label(Head.Find("name1")) == "天山派");
		}

		[Fact]
		public void ANewSchoolsFirstStepPointsAtTheFirstStageAndClickingItMovesTheGuideOn() {
			NewSchool();
			Assert.True(RunUntil(() => GuideManager.isShow));
			Assert.Equal(1, GuideManager.NowIndex);
			Assert.Same(Stage1.gameObject, UICamera.CurrentGuidGameObject);
			Assert.True(Guide.GuidHand.activeSelf);
			Assert.True(Guide.GuidQiu.activeSelf);
			// the hand's circle turns and its rings pulse; the map under it does not move
			GuidHandControler hand = Guide.GuidHand.GetComponent<GuidHandControler>();
			Frame.RunFor(0.5f);
			Assert.True(hand.caiquan.transform.localEulerAngles.z > 45f);
			Assert.True(hand.baiquan1.transform.localScale.x > 1f);
			float x = Stage1.parent.localPosition.x;
			Stage1.gameObject.SendMessage("OnDrag", new Vector2(-80, 0));
			Assert.Equal(x, Stage1.parent.localPosition.x);

			Click(Stage1);
			Assert.Equal(2, GuideManager.NowIndex);
			Assert.False(GuideManager.isShow);
			Assert.False(Guide.GuidHand.activeSelf);
			Assert.Null(UICamera.CurrentGuidGameObject);
			// GUIDE_SET [29][1][1]: the server keeps step 1 done; the click still opens the stage
			Assert.True(RunUntil(() => session.Servers.Accounts.Find("newcomer").school.guide[0] == 1));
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
		}

		[Fact]
		public void AnAccountWhoseGuideIsDoneShowsNone() {
			LogInAsHero();
			Frame.RunFor(1);
			Assert.Equal(0, GuideManager.NowIndex);
			Assert.False(GuideManager.isShow);
			Assert.False(Guide.GuidHand.activeSelf);
			Assert.Null(UICamera.CurrentGuidGameObject);
		}
	}
}
