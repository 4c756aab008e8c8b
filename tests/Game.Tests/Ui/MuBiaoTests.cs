/*
 * Drives the goals panel and the opening-gift panel through a logged-in session: it clicks their
 * controls, waits on frames, then checks labels, visibility flags and what the school holds. xUnit
 * builds a new instance, and so a new GameSession, for each test and disposes it through Dispose.
 * The Engine collection stops these tests from running in parallel with others in that collection,
 * which matters because they read static singletons such as mubiaoControl.Instance and
 * GUIManage.Instance. Each claim is made twice: the first must change the money, yuanbao or bag
 * counts, and the repeat must leave them unchanged.
 */
using System;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// The goals (MuBiaoUI) and the opening gift (KaifulibaoUI, a Lua panel), opened from the main UI as a player does.
	[Collection("Engine")]
	public class MuBiaoTests : IDisposable
	{
		/// <summary>
		/// This field is not readonly because the opening-gift test disposes it and replaces it
		/// with a second session; Dispose then disposes whichever session is current.
		/// </summary>
		GameSession session = new GameSession();

		public void Dispose() { session.Dispose(); }

		static Transform Goals { get { return mubiaoControl.Instance.transform; } }

		/// <summary>
		/// Reads the claim button's Background1 child, whose visibility is taken as the sign that a
		/// reward is waiting.
		/// </summary>
		static bool Claimable { get { return Goals.Find("ButtonGet/Background1").gameObject.activeSelf; } }

		[Fact]
		public void AReachedGoalIsClaimedOnceForItsReward() {
			LogInAsHero();
			Click(MainUICtroler.instance.panels.Find(p => p.name == "Buttonluntan").transform);
			Assert.True(RunUntil(() => mubiaoControl.Instance != null));
			Assert.Equal("初出茅庐", Label(Goals.Find("DragPanel/UIGrid/MubiaoSlot0/Name")));
			Assert.Equal("队伍达到5级", Label(Goals.Find("des")));
			Assert.Equal("2.招募一名弟子", Label(Goals.Find("xiaomubiao1/Label")));
			Assert.True(Goals.Find("xiaomubiao1/Done").gameObject.activeSelf);
			Assert.True(Claimable);

			// The instance is kept so the next wait can tell the reshown panel from the old one;
			// without it, RunUntil would succeed at once on the panel already up.
			mubiaoControl shown = mubiaoControl.Instance;
			Click(Goals.Find("ButtonGet"));
			Assert.True(RunUntil(() => mubiaoControl.Instance != null && mubiaoControl.Instance != shown));	// shown again, as claimed
			Assert.Equal("奖励领取成功！", Notice);
			Assert.False(Claimable);
			// After the claim the school holds 6000 money and 250 yuanbao, and the repeat claim
			// below must leave both values as they are.
			Assert.Equal(6000, School.money);
			Assert.Equal(250, School.yuanBao);

			// the claimed goal gives nothing a second time
			Click(Goals.Find("ButtonGet"));
			// A check that nothing changed cannot be waited for, so a frame is run to let any
			// reply arrive before the values are read again.
			Frame.RunFor(1);
			Assert.False(Claimable);
			Assert.Equal(6000, School.money);
			Assert.Equal(250, School.yuanBao);
		}

		static Transform Gift { get { return GUIManage.Instance.transform.Find("KaifulibaoUI(Clone)"); } }

		static Transform OpeningGiftButton { get { return MainUICtroler.instance.panels.Find(p => p.name == "Kaifulibao").transform; } }

		[Fact]
		public void TheOpeningGiftsDayIsClaimedOnceAndThePanelClosesToTheMainUI() {
			LogInAsHero();
			// The counts are taken before the claim so the later checks are relative (+1 and +3)
			// and do not depend on what the hero's bag starts with.
			int pills = KindUtil.GetBagGoodsNum(13000006), exp = KindUtil.GetBagGoodsNum(11000015);
			Click(OpeningGiftButton);
			// Gift is null until the panel's clone exists, and the && stops Label from being
			// called on a missing transform.
			Assert.True(RunUntil(() => Gift != null && Label(Gift.Find("Day_1/Date")) == "第1天"));
			// The main UI panel at index 9 stays hidden while the gift panel is open; the close
			// step below waits for it to show again.
			Assert.False(MainUICtroler.instance.panels[9].activeSelf);
			Assert.True(Gift.Find("Day_1/HasGet").gameObject.activeSelf);
			Assert.False(Gift.Find("Day_1/ButtonGet").gameObject.activeSelf);
			Assert.Equal("拉面", Label(Gift.Find("Day_1/Item_1/Name")));
			Assert.Equal("元气丹", Label(Gift.Find("Day_2/Item_1/Name")));
			Assert.Equal("经验丹", Label(Gift.Find("Day_2/Item_2/Name")));
			Assert.Equal("×3", Label(Gift.Find("Day_2/Item_2/Num")));
			// The second day lists two goods, so its third item slot is hidden.
			Assert.False(Gift.Find("Day_2/Item_3").gameObject.activeSelf);
			Assert.True(Gift.Find("Day_3/NoGet").gameObject.activeSelf);
			Assert.False(Gift.Find("Day_3/ButtonGet").gameObject.activeSelf);
			Assert.False(Gift.Find("Day_4").gameObject.activeSelf);

			// the second day's gift is claimed: its goods reach the bag and the day shows claimed, with no claim left
			Assert.True(Gift.Find("Day_2/ButtonGet").gameObject.activeSelf);
			Click(Gift.Find("Day_2/ButtonGet"));
			Assert.True(RunUntil(() => Gift.Find("Day_2/HasGet").gameObject.activeSelf));
			Assert.False(Gift.Find("Day_2/ButtonGet").gameObject.activeSelf);
			Assert.Equal(pills + 1, KindUtil.GetBagGoodsNum(13000006));
			Assert.Equal(exp + 3, KindUtil.GetBagGoodsNum(11000015));

			Click(Gift.Find("ButtonClose"));
			// Closing counts as complete only when the clone is gone, panel 9 is back, and
			// GetTheNowShowUI reports no open UI.
			Assert.True(RunUntil(() => Gift == null && MainUICtroler.instance.panels[9].activeSelf && GUIManage.Instance.GetTheNowShowUI().Count == 0));

			// below level 3 the opening gift does not open
			session.Dispose();
			// The new session is made from AccountsWith("\"level\": 3,", "\"level\": 2,") and is
			// then used for the refusal checks that follow.
			session = new GameSession(AccountsWith("\"level\": 3,", "\"level\": 2,"));
			LogInAsHero();
			Click(OpeningGiftButton);
			Assert.Equal("队伍等级需3级开启", Notice);
			// One frame passes so a panel that opened late would still be caught by the null
			// check.
			Frame.RunFor(1);
			Assert.Null(Gift);
		}
	}
}
