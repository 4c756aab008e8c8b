/*
 * Logs into the sheng account, wins the first small level of the first map stage, and checks what
 * follows the battle in order. The award tip must show while the level-up popup is still inactive,
 * and only after the award is closed does the popup appear with the new level and weiwang.
 * School.campLv must already read 4 by then.
 */
using System;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// A stage battle won that raises the school's level shows the level-up popup (DuiWuShengJi) after the awards.
	// The account sheng (level 3, weiwang 390 of 400) wins 山门前 (+20).
	[Collection("Engine")]
	public class LevelUpTests : IDisposable
	{
		GameSession session = new GameSession();

		public void Dispose() { session.Dispose(); }

		/// <summary>
		/// Searches only t's direct children by name and returns null when t itself is null. This
		/// lets nested Child calls be chained inside a RunUntil condition before battleUI or its
		/// result exist, where calling Find on a null parent would throw.
		/// </summary>
		static Transform Child(Transform t, string name) {
			if (t != null) foreach (Transform c in t) if (c.name == name) return c;
			return null;
		}

		[Fact]
		public void AWinThatRaisesTheLevelShowsTheNewLevel() {
			LogIn("sheng", "123456", "崆峒派");
			Click(GuanQiaManager.getSelf().mapBlockCon.transform.Find("xiaoguankaUI_1"));
			Assert.True(RunUntil(() => GuanQiaUIControl.instance != null && GuanQiaUIControl.instance.gameObject.activeSelf));
			Click(GuanQiaUIControl.instance.transform.Find("DraggablePanel/UIGrid/xiaoguanka_0"));
			Assert.True(RunUntil(() => Child(Child(GUIManage.Instance.transform, "battleUI"), "BattleResult(Clone)") != null, 30));
			Click(Child(Child(GUIManage.Instance.transform, "battleUI"), "BattleResult(Clone)").Find("ButtonContinue"));

			// first the award, then the popup
			Transform award = null;
			Assert.True(RunUntil(() => (award = Child(GetGoodsShowInfoControl.Instance.transform, "TipsDaoju(Clone)")) != null));
			Assert.False(DuiWuShengJi.Instance.gameObject.activeSelf);
			Click(award.Find("ButtonClose"));
			Transform tips = null;
			Assert.True(RunUntil(() => (tips = Child(DuiWuShengJi.Instance.transform, "TipsDuiWushengji(Clone)")) != null));
			Assert.True(DuiWuShengJi.Instance.gameObject.activeSelf);
			Assert.Equal("4", Label(tips.Find("Labelduiwudengji")));
			// 390 plus the 20 won crosses 400, leaving the 10 shown against the next threshold of
			// 800.
			Assert.Equal("10/800", Label(tips.Find("Labelweiwang")));
			Assert.Equal(4, School.campLv);

			Click(tips.Find("ButtonTurnoff"));
			Assert.True(RunUntil(() => !DuiWuShengJi.Instance.gameObject.activeSelf));
		}
	}
}
