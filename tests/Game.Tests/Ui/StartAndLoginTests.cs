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

		static void RunUntil(Func<bool> done) {
			Stopwatch watch = Stopwatch.StartNew();
			while (!done() && watch.ElapsedMilliseconds < 10000) {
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

		[Fact]
		public void TheStartShowsTheLoginScreenAndAKnownAccountReachesTheMainUiWithItsSchool() {
			Assert.NotNull(LoginAboutControl.instance);
			Type("hero", "123456");
			RunUntil(() => ServerGrid.childCount > 0);
			ServerGrid.GetChild(0).gameObject.SendMessage("OnClick");
			Transform head = null;
			RunUntil(() => MainUICtroler.instance.panels.Count == 12 && (head = MainUICtroler.instance.panels[0].transform).Find("name1").GetComponent<UILabel>().text == "逍遥派");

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
		public void AnEmptyNameIsRefused() {
			Type("  ", "123456");
			Assert.Equal("请输入账号！", Notice);
			Frame.RunFor(1);
			Assert.False(LoginAboutControl.instance.eventLogin);
		}
	}
}
