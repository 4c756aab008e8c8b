using System;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// The game from its start object: the login screen, typed in and clicked as a player does, against the stand-ins.
	[Collection("Engine")]
	public class StartAndLoginTests : IDisposable
	{
		readonly GameSession session = new GameSession();

		public void Dispose() { session.Dispose(); }

		[Fact]
		public void TheStartShowsTheLoginScreenAndAKnownAccountReachesTheMainUiWithItsSchool() {
			Assert.NotNull(LoginAboutControl.instance);
			LogInAsHero();

			Assert.Equal("逍遥派", Label(Head.Find("name1")));
			Assert.Equal("3", Label(Head.Find("Level")));
			Assert.Equal("银币：5000", Label(Mount.Find("money")));
			Assert.Equal("金币：200", Label(Mount.Find("yuanbao")));
			Assert.True(MainUICtroler.instance.panels[2].activeSelf);
			Assert.False(LoadingControl.Instance.gameObject.activeSelf);	// the loading screen is gone
		}

		[Fact]
		public void AWrongPasswordShowsTheFailureOnTheLoginScreenAndNoMainUi() {
			TypeLogin("hero", "nope");
			// The wait itself is not asserted; the notice check after it is what fails when no
			// message came.
			RunUntil(() => SystemInfoControl.Instance.gameObject.activeSelf);
			Assert.Contains("密码错误", Notice);
			Frame.RunFor(1);
			// No server list was filled.
			Assert.Equal(0, ServerGrid.childCount);
			Assert.True(LoginScreen.Find("Button_Login").gameObject.activeSelf);
			Assert.Null(School);
		}

		[Fact]
		public void AnEmptyNameIsRefused() {
			// A name of spaces alone counts as no name.
			TypeLogin("  ", "123456");
			Assert.Equal("请输入账号！", Notice);
			Frame.RunFor(1);
			// eventLogin stays false, so no login went out.
			Assert.False(LoginAboutControl.instance.eventLogin);
		}

		[Fact]
		public void WhenTheGameServerGoesSilentTheClientReconnectsAndTheMainUiStillShowsTheSchool() {
			LogInAsHero();
			object before = School;
			session.Servers.GameServer.Mute();
			// three unanswered pings (3 s apart), then the reconnect: a new link joins and the school comes again
			RunUntil(() => School != before && !game.model.proxy.roles.Login.getInstance().isNewConnect, 30);
			Assert.NotSame(before, School);
			Assert.Contains(session.Servers.GameServer.Connections(), c => !c.Muted && c.State != null);
			Assert.Equal("逍遥派", Label(Head.Find("name1")));
			Assert.Equal("银币：5000", Label(Mount.Find("money")));
		}

		[Fact]
		public void LoggingInElsewhereShowsTheDuplicateLoginMessage() {
			LogInAsHero();
			// the same account joins the game server from a second link
			using (Game.Tests.Net.NetLink other = new Game.Tests.Net.NetLink(session.Servers.GameServerPort)) {
				com.game.net.IByteBuffer join = game.util.ByteBufferFactory.getNewByteBuffer();
				join.writeByte(2); join.writeByte(1); join.writeUTF("hero"); join.writeUTF("逍遥派"); join.writeInt(1);
				join.writeUTF("sid"); join.writeInt(1); join.writeInt(1);
				Game.Tests.Net.Recorded joined = new Game.Tests.Net.Recorded();
				other.Connect.sendBlock(join, joined);
				// The second link is not driven by the game's frames, so it is pumped until the
				// join is answered.
				other.Pump(() => joined.Success != null);
				// This is still inside the using, so the second link stays open until the first
				// one sees the message.
				RunUntil(() => SystemInfoControl.Instance.gameObject.activeSelf);
			}
			Assert.Equal("有其他账号登陆", Notice);
		}
	}
}
