using System;
using System.Text;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// A new school's first battle (山门前, level 101) is the scripted battle of virtrualBattalConfigData: at its turn 2 the battle
	// stops for the story (virtrualBattleJuqingConfigData 1), clicking through it goes on, and the server's result follows.
	[Collection("Engine")]
	public class BattleStoryTests : IDisposable
	{
		readonly GameSession session = new GameSession();

		public void Dispose() { session.Dispose(); }

		static Transform Child(Transform t, string name) {
			// Returns null for a null parent, so Story and Result read null while battleUI does
			// not exist.
			if (t != null) foreach (Transform c in t) if (c.name == name) return c;
			return null;
		}
		static Transform BattleUI { get { return Child(GUIManage.Instance.transform, "battleUI"); } }
		static Transform Story { get { return Child(BattleUI, "zhandouneiJuqing(Clone)"); } }
		static Transform Result { get { return Child(BattleUI, "BattleResult(Clone)"); } }
		static int MonsterHp { get { return BattleManager.getSelf().getBattleRole(100).logicRole.sbd.curHP; } }
		// The story's line: one label per character
		static string Line() {
			StringBuilder sb = new StringBuilder();
			// Only the per-character labels are read, in child order; any other child of the story
			// is skipped.
			foreach (Transform c in Story) if (c.name == "huozi(Clone)") sb.Append(Label(c));
			return sb.ToString();
		}

		[Fact]
		public void TheFirstBattleStopsForItsStoryAndGoesOnWhenClickedThrough() {
			// a new school: register, create it, choose the first disciple
			Type(LoginScreen.Find("Input_Name"), "newcomer");
			Type(LoginScreen.Find("Input_Pwd"), "secret");
			Click(LoginScreen.Find("Button_Register"));
			RunUntil(() => ServerGrid.childCount > 0);
			Click(ServerGrid.GetChild(0));
			Transform create = null;
			// The assignment inside the condition keeps the screen for the steps after the wait.
			RunUntil(() => CreatPlayerUI.Instance != null && (create = CreatPlayerUI.Instance.transform).gameObject.activeInHierarchy);
			Type(create.Find("Input_Name"), "天山派");
			Click(create.Find("Button_Create"));
			Transform offered = null;
			RunUntil(() => (offered = create.Find("DiZiList")) != null && offered.childCount == 3);
			Click(offered.Find("10001"));
			// Waits for the main UI's 12 panels and the new school's name in the head.
			Assert.True(RunUntil(() => MainUICtroler.instance.panels.Count == 12 && Label(Head.Find("name1")) == "天山派"));

			Click(GuanQiaManager.getSelf().mapBlockCon.transform.Find("xiaoguankaUI_1"));
			Assert.True(RunUntil(() => GuanQiaUIControl.instance != null && GuanQiaUIControl.instance.gameObject.activeSelf));
			Click(GuanQiaUIControl.instance.transform.Find("DraggablePanel/UIGrid/xiaoguanka_0"));

			// turn 1 played (the bandit 300 → 150), then the story stops the battle: the bandit speaks first
			Assert.True(RunUntil(() => Story != null, 30));
			Assert.Equal(150, MonsterHp);
			Assert.True(RunUntil(() => Line() == "此山是我开，留下买路钱！"));
			Click(Story.Find("continiuButton"));
			Assert.True(RunUntil(() => Line() == "毛贼休走，看招！"));
			// Still 150 after a line is clicked through: the story holds the battle.
			Assert.Equal(150, MonsterHp);
			Assert.Null(Result);
			Click(Story.Find("continiuButton"));

			// turn 2 goes on: the bandit falls and the server's result (a win, 3 stars) is shown
			Assert.True(RunUntil(() => Result != null, 30));
			Assert.Null(Story);
			// Turn 2 takes the bandit from 150 to 0.
			Assert.Equal(0, MonsterHp);
			Assert.True(RunUntil(() => Result.Find("Checkbox3/Checkmark").gameObject.activeSelf));
			Assert.Equal("+100", Label(Result.Find("money")));
		}
	}
}
