using System;
using System.Diagnostics;
using System.Threading;
using game.facade.net;
using game.model.proxy;
using game.model.proxy.app;
using PureMVC.Patterns;
using StandIn;
using UnityEngine;
using Xunit;

namespace Game.Tests.Ui
{
	// The game from its start object: the login screen, typed in and clicked as a player does, against the stand-ins.
	[Collection("Engine")]
	public class StartAndLoginTests : IDisposable
	{
		readonly StandIns servers = StandIns.Start(0, 0, 0, null, true);
		readonly GameObject start;

		public StartAndLoginTests() {
			Frame.Reset();
			Facade.RemoveAll();
			PlayerPrefs.SetString("CGPlayed", "");
			IPConfig.getSelf().loginPort = servers.HttpPort;
			start = new GameObject("GameLauncher");
			start.AddComponent<GameLauncher>();
			Frame.Run();
		}

		public void Dispose() {
			UnityEngine.Object.Destroy(start);
			Frame.Run();
			servers.Stop();
		}

		static void RunUntil(Func<bool> done, int seconds = 10) {
			Stopwatch watch = Stopwatch.StartNew();
			while (!done() && watch.ElapsedMilliseconds < seconds * 1000) {
				Frame.Run();
				Thread.Sleep(2);
			}
		}

		static Transform Login { get { return LoginAboutControl.instance.transform; } }

		static void Type(string name, string pwd) {
			Login.Find("Input_Name").GetComponent<UIInput>().text = name;
			Login.Find("Input_Pwd").GetComponent<UIInput>().text = pwd;
			Login.Find("Button_Login").gameObject.SendMessage("OnClick");
		}

		static Transform ServerGrid { get { return Login.Find("ServerList/Grid"); } }

		static Transform Head { get { return MainUICtroler.instance.panels[0].transform; } }

		// Types the known account, clicks login, then the server: the main UI shows its school.
		static void LogInAsHero() {
			Type("hero", "123456");
			RunUntil(() => ServerGrid.childCount > 0);
			ServerGrid.GetChild(0).gameObject.SendMessage("OnClick");
			RunUntil(() => MainUICtroler.instance.panels.Count == 12 && Head.Find("name1").GetComponent<UILabel>().text == "逍遥派");
		}

		static object School { get { return game.facade.data.DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data; } }

		[Fact]
		public void TheStartShowsTheLoginScreenAndAKnownAccountReachesTheMainUiWithItsSchool() {
			Assert.NotNull(LoginAboutControl.instance);
			LogInAsHero();

			Transform head = Head;
			Assert.Equal("逍遥派", head.Find("name1").GetComponent<UILabel>().text);
			Assert.Equal("3", head.Find("Level").GetComponent<UILabel>().text);
			Transform mount = MainUICtroler.instance.panels[8].transform;
			Assert.Equal("银币：5000", mount.Find("money").GetComponent<UILabel>().text);
			Assert.Equal("金币：200", mount.Find("yuanbao").GetComponent<UILabel>().text);
			Assert.True(MainUICtroler.instance.panels[2].activeSelf);
		}

		static string Notice { get { return SystemInfoControl.Instance.transform.Find("info").GetComponent<UILabel>().text; } }

		[Fact]
		public void AWrongPasswordShowsTheFailureOnTheLoginScreenAndNoMainUi() {
			Type("hero", "nope");
			RunUntil(() => SystemInfoControl.Instance.gameObject.activeSelf);
			Assert.Contains("密码错误", Notice);
			Frame.RunFor(1);
			Assert.Equal(0, ServerGrid.childCount);
			Assert.True(Login.Find("Button_Login").gameObject.activeSelf);
			Assert.Empty(MainUICtroler.instance.panels.FindAll(p => p.activeSelf && p.name == "Mount"));
		}

		[Fact]
		public void WhenTheGameServerGoesSilentTheClientReconnectsAndTheMainUiStillShowsTheSchool() {
			LogInAsHero();
			object before = School;
			servers.GameServer.Mute();
			// three unanswered pings (3 s apart), then the reconnect: a new link joins and the school comes again
			RunUntil(() => School != before && !game.model.proxy.roles.Login.getInstance().isNewConnect, 30);
			Assert.NotSame(before, School);
			Assert.Contains(servers.GameServer.Connections(), c => !c.Muted && c.State != null);
			Assert.Equal("逍遥派", Head.Find("name1").GetComponent<UILabel>().text);
			Assert.Equal("银币：5000", MainUICtroler.instance.panels[8].transform.Find("money").GetComponent<UILabel>().text);
		}

		[Fact]
		public void LoggingInElsewhereShowsTheDuplicateLoginMessage() {
			LogInAsHero();
			// the same account joins the game server from a second link
			using (Game.Tests.Net.NetLink other = new Game.Tests.Net.NetLink(servers.GameServerPort)) {
				com.game.net.IByteBuffer join = game.util.ByteBufferFactory.getNewByteBuffer();
				join.writeByte(2); join.writeByte(1); join.writeUTF("hero"); join.writeUTF("逍遥派"); join.writeInt(1);
				join.writeUTF("sid"); join.writeInt(1); join.writeInt(1);
				Game.Tests.Net.Recorded joined = new Game.Tests.Net.Recorded();
				other.Connect.sendBlock(join, joined);
				other.Pump(() => joined.Success != null);
				RunUntil(() => SystemInfoControl.Instance.gameObject.activeSelf);
			}
			Assert.Equal("有其他账号登陆", Notice);
		}

		[Fact]
		public void AnEmptyNameIsRefused() {
			Type("  ", "123456");
			Assert.Equal("请输入账号！", Notice);
			Frame.RunFor(1);
			Assert.False(LoginAboutControl.instance.eventLogin);
		}
	}
}
