using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using game.facade.data;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using PureMVC.Patterns;
using StandIn;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The game started from its start object against the stand-ins on free ports, played as a player does:
	// text typed into inputs, clicks sent as OnClick, frames run until the screens show what the test waits for.
	public sealed class GameSession : IDisposable
	{
		public readonly StandIns Servers;
		readonly GameObject start;

		public GameSession(string accountsFile = null) {
			// Each 0 asks for a free port.
			Servers = StandIns.Start(0, 0, 0, accountsFile, true);
			Frame.Reset();
			Facade.RemoveAll();
			// Emptied so that every session starts from the same stored value.
			PlayerPrefs.SetString("CGPlayed", "");
			IPConfig.getSelf().loginPort = Servers.HttpPort;
			start = new GameObject("GameLauncher");
			start.AddComponent<GameLauncher>();
			// One frame lets GameLauncher start.
			Frame.Run();
		}

		// A copy of the stand-in's accounts file with text replaced (pairs: from, each there, and to), for a session of its own.
		public static string AccountsWith(params string[] swaps) {
			string text = File.ReadAllText(Accounts.DefaultFile);
			// Every "from" must occur or the Assert fails. Pairs apply in order, so later pairs
			// see earlier replacements. An odd count throws on swaps[i + 1].
			for (int i = 0; i < swaps.Length; i += 2) {
				Assert.Contains(swaps[i], text);
				text = text.Replace(swaps[i], swaps[i + 1]);
			}
			// The temp file is left in place for the caller.
			string file = Path.GetTempFileName();
			File.WriteAllText(file, text);
			return file;
		}

		public void Dispose() {
			// Destroy takes effect during the frame that follows, so the launcher is gone before
			// the servers stop.
			UnityEngine.Object.Destroy(start);
			Frame.Run();
			Servers.Stop();
		}

		// Runs frames (the network runs in them) until done or the time is up.
		public static bool RunUntil(Func<bool> done, int seconds = 10) {
			Stopwatch watch = Stopwatch.StartNew();
			// Unlike the login tests, the network here runs inside the frames. On timeout this
			// returns false instead of throwing.
			while (!done() && watch.ElapsedMilliseconds < seconds * 1000) {
				Frame.Run();
				Thread.Sleep(2);
			}
			return done();
		}

		public static void Click(Transform button) {
			// Only components on the button's own object receive OnClick.
			button.gameObject.SendMessage("OnClick");
		}

		public static void Type(Transform input, string text) {
			input.GetComponent<UIInput>().text = text;
		}

		public static string Label(Transform t) {
			return t.GetComponent<UILabel>().text;
		}

		public static Transform LoginScreen { get { return LoginAboutControl.instance.transform; } }
		public static Transform ServerGrid { get { return LoginScreen.Find("ServerList/Grid"); } }

		// The login screen: name and password typed, login clicked.
		public static void TypeLogin(string name, string pwd) {
			Type(LoginScreen.Find("Input_Name"), name);
			Type(LoginScreen.Find("Input_Pwd"), pwd);
			Click(LoginScreen.Find("Button_Login"));
		}

		// The main UI's head (panels[0]): name, level, stamina.
		public static Transform Head { get { return MainUICtroler.instance.panels[0].transform; } }
		// The main UI's money row (panels[8]).
		public static Transform Mount { get { return MainUICtroler.instance.panels[8].transform; } }

		// Logs in through the login screen and the server list; the main UI shows the account's school.
		public static void LogIn(string name, string pwd, string school) {
			TypeLogin(name, pwd);
			RunUntil(() => ServerGrid.childCount > 0);
			Click(ServerGrid.GetChild(0));
			// Twelve panels means the main UI is fully built. The head's name label then shows the
			// school's name.
			RunUntil(() => MainUICtroler.instance.panels.Count == 12 && Label(Head.Find("name1")) == school);
		}

		public static void LogInAsHero() {
			LogIn("hero", "123456", "逍遥派");
		}

		// The main UI's disciple button; the list's item of the disciple named, its button given.
		public static void ClickInList(string name, string button) {
			Click(MainUICtroler.instance.panels.Find(p => p.name == "Shiji").transform.Find("diziListUI"));
			RunUntil(() => DiZiControl.Instance != null && DiZiControl.Instance.transform.Find("Panel/DiZiList").childCount > 0);
			Transform item = ListItem(name);
			// If no item matches, nothing is clicked.
			if (item != null) Click(item.Find("info/" + button));
		}

		// The disciple list's item of the disciple named (null: none).
		public static Transform ListItem(string name) {
			foreach (Transform page in DiZiControl.Instance.transform.Find("Panel/DiZiList"))
				foreach (Transform item in page)
					if (item.Find("info/name") != null && Label(item.Find("info/name")).Contains(name)) return item;
			return null;
		}

		// What HeroPlayerInfoProxy holds: the school as the server last sent it.
		public static SchoolInfoVO School { get { return DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO; } }

		// The toast (SystemInfoControl) text.
		public static string Notice { get { return Label(SystemInfoControl.Instance.transform.Find("info")); } }
	}
}
