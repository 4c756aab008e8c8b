using System;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// J16: the goals (MuBiaoUI) and the opening gift (KaifulibaoUI, a Lua panel), opened from the main UI as a player does.
	[Collection("Engine")]
	public class MuBiaoTests : IDisposable
	{
		readonly GameSession session = new GameSession();

		public void Dispose() { session.Dispose(); }

		static Transform Goals { get { return mubiaoControl.Instance.transform; } }

		static bool Claimable { get { return Goals.Find("ButtonGet/Background1").gameObject.activeSelf; } }

		[Fact]
		public void AReachedGoalIsClaimedOnceForItsReward() {
			LogInAsHero();
			Click(MainUICtroler.instance.panels.Find(p => p.name == "Buttonluntan").transform);
			Assert.True(RunUntil(() => mubiaoControl.Instance != null));
			Assert.Equal("初出茅庐", Label(Goals.Find("MubiaoSlot0/Name")));
			Assert.Equal("队伍达到5级", Label(Goals.Find("des")));
			Assert.Equal("2.招募一名弟子", Label(Goals.Find("xiaomubiao1/Label")));
			Assert.True(Goals.Find("xiaomubiao1/Done").gameObject.activeSelf);
			Assert.True(Claimable);

			mubiaoControl shown = mubiaoControl.Instance;
			Click(Goals.Find("ButtonGet"));
			Assert.True(RunUntil(() => mubiaoControl.Instance != null && mubiaoControl.Instance != shown));	// shown again, as claimed
			Assert.Equal("奖励领取成功！", Notice);
			Assert.False(Claimable);
			Assert.Equal(6000, School.money);
			Assert.Equal(250, School.yuanBao);

			// the claimed goal gives nothing a second time
			Click(Goals.Find("ButtonGet"));
			Frame.RunFor(1);
			Assert.False(Claimable);
			Assert.Equal(6000, School.money);
			Assert.Equal(250, School.yuanBao);
		}

		[Fact]
		public void TheOpeningGiftsReachTheLuaPanel() {
			LogInAsHero();
			LuaUIControl panel = LuaUIControl.Instance["KaifulibaoControl"];
			panel.data = null;
			Click(MainUICtroler.instance.panels.Find(p => p.name == "Kaifulibao").transform);
			Assert.True(RunUntil(() => panel.data != null));
			KaifulibaoInfoVO vo = (KaifulibaoInfoVO)((game.util.Dictionary)panel.data)["vo"];
			Assert.Equal(3, vo.libaoNum);
			Assert.Equal(KaifulibaoVo.LibaoState.HAS_GET, vo.kaifulibaoInfo[0].state);
			Assert.Equal(KaifulibaoVo.LibaoState.CAN_GET, vo.kaifulibaoInfo[1].state);
			Assert.Equal(new[] { 13000006, 11000015 }, vo.kaifulibaoInfo[1].libaoItems.ConvertAll(i => i.itemId).ToArray());
			Assert.Equal(3, vo.kaifulibaoInfo[1].libaoItems[1].itemNum);
		}
	}
}
