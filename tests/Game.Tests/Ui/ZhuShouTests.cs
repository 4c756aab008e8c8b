/*
 * Drives the assistant screen through the real UI: each test logs in as the hero, clicks the
 * assistant button on the main UI's Button_X panel, waits for the controller to appear, then
 * clicks rows and checks labels and school state. Rows are found by their index in the grid, so an
 * index names a position rather than a particular task or achievement.
 */
using System;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// The assistant (ZhushouUI): daily tasks and achievements of the school, opened from the main UI as a player does.
	[Collection("Engine")]
	public class ZhuShouTests : IDisposable
	{
		/// <summary>
		/// Each test gets its own session, and Dispose ends it after the test.
		/// </summary>
		readonly GameSession session = new GameSession();

		public void Dispose() { session.Dispose(); }

		static Transform Assistant { get { return ZhuShouController.instance.transform; } }

		/// <summary>
		/// Task(1) after a claim can be a different task, because claiming moves the claimed row to
		/// the end.
		/// </summary>
		static Transform Task(int i) { return Assistant.Find("RenWuDraggablePanel/UIGrid/RenWuItem_" + i); }

		static Transform Achievement(int i) { return Assistant.Find("ZhuShouDraggablePanel/UIGrid/ChengJiuItem_" + i); }

		static void OpenAssistant() {
			LogInAsHero();
			// The panel is found by name rather than by index.
			Click(MainUICtroler.instance.panels.Find(p => p.name == "Button_X").transform.Find("Panel/ZhushouUI"));
			Assert.True(RunUntil(() => ZhuShouController.instance != null));
		}

		[Fact]
		public void ADoneDailyTaskIsClaimedForItsReward() {
			OpenAssistant();
			Assert.Equal("吃饭", Label(Task(0).Find("Font/name")));
			Assert.Equal("进度:1/1", Label(Task(0).Find("Font/jindu")));
			Assert.True(Task(0).Find("ButtonLingQu").gameObject.activeSelf);
			Assert.Equal("找仙人", Label(Task(1).Find("Font/name")));
			Assert.Equal("进度:0/1", Label(Task(1).Find("Font/jindu")));

			// Only a task whose progress is complete shows this claim button, as checked just
			// above.
			Click(Task(0).Find("ButtonLingQu"));
			Assert.True(RunUntil(() => Notice == "亲，已领取成功，再接再厉哟!"));
			Assert.Equal(5500, School.money);
			// the claimed task goes last, marked done
			Assert.Equal("吃饭", Label(Task(1).Find("Font/name")));
			Assert.True(Task(1).Find("WanC_createUIAtlas").gameObject.activeSelf);
			Assert.False(Task(1).Find("ButtonLingQu").gameObject.activeSelf);
			Assert.Equal(3, School.meiRiRenWuInfoVOs[20006].zhuangTai);
		}

		[Fact]
		public void AReachedAchievementIsClaimedAndLeavesTheList() {
			OpenAssistant();
			Click(Assistant.Find("LayerPanel_3/Tab/Button_1"));
			Assert.Equal("小有名气", Label(Achievement(0).Find("info/NameLabel1")));
			Assert.Equal("100/100", Label(Achievement(0).Find("info/JinDuLabel3")));
			Assert.Equal("2/5", Label(Achievement(1).Find("info/JinDuLabel3")));

			// the main UI's assistant badge counts the two claims waiting, one fewer once this is claimed
			Transform badge = MainUICtroler.instance.panels.Find(p => p.name == "Button_X").transform.Find("Panel/ZhushouUI/tishiLabel");
			// The badge updates later than the screen, so the wait is asserted: a timeout fails
			// the test instead of passing silently.
			Assert.True(RunUntil(() => Label(badge) == "2"));
			Click(Achievement(0).Find("ButtonGet"));
			Assert.True(RunUntil(() => School.yuanBao == 210 && School.money == 6000));
			Assert.True(RunUntil(() => Label(badge) == "1"));
			// The claimed achievement is removed, so index 0 now holds the next one.
			Assert.True(RunUntil(() => Label(Achievement(0).Find("info/NameLabel1")) == "桃李满门"));
			Assert.True(School.chengJiuInfos[1].lingQuChengGong);
		}

		[Fact]
		public void ATasksShortcutOpensItsFeature() {
			OpenAssistant();
			Click(Task(1).Find("ButtonQianWang"));	// 找仙人: the recruit board
			Assert.True(RunUntil(() => ZhaoXianControl.instance != null));
		}
	}
}
