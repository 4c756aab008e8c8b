/*
 * Each test logs in as hero, opens the settings screen from the main UI's menu and drives it by
 * clicks and typing. Results are checked in three places: the client's Notice and labels, the
 * client's School, and the server's account record reached through session.Servers.Accounts.
 * Screen is looked up again on each access, so it turns null once the screen is closed. The sound
 * switch is the one setting that outlives a session, which is why Dispose resets it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// The settings screen opened from the main UI's menu: sound, CD key, bug report, account reset, help and activities.
	[Collection("Engine")]
	public class SettingsTests : IDisposable
	{
		/// <summary>
		/// Not readonly, because the sound test replaces the session mid-test; Dispose then
		/// disposes whichever session is current.
		/// </summary>
		GameSession session = new GameSession();

		public void Dispose() {
			session.Dispose();
			// The switch's state is kept in PlayerPrefs, which survive a session's disposal, as
			// the sound test shows. Writing 0 here lets the next OpenSettings find sound checked,
			// as that test asserts at its start.
			PlayerPrefs.SetInt("YinXiaoShutDown", 0);	// the sound on again for the next tests
		}

		static Transform Screen { get { return Child(GUIManage.Instance.transform, "SetUpUI(Clone)"); } }

		/// <summary>
		/// Only direct children are searched, by exact name: the first match is returned, or null
		/// when there is none.
		/// </summary>
		static Transform Child(Transform t, string name) {
			foreach (Transform c in t) if (c.name == name) return c;
			return null;
		}

		// Logs in and clicks the menu's settings button (Button_X/Panel/Buttonset).
		static void OpenSettings() {
			LogInAsHero();
			// The fifth entry of panels holds the menu with the settings button.
			Click(MainUICtroler.instance.panels[4].transform.Find("Panel/Buttonset"));
			Assert.NotNull(Screen);
			Frame.Run();
		}

		static void RedeemKey(string key) {
			Click(Screen.Find("SetUpMain/ButtonCDKey"));
			Type(Screen.Find("CDKey/input"), key);
			// Nothing is awaited here: callers wait with RunUntil on the Notice the reply sets.
			Click(Screen.Find("CDKey/ButtonOK"));
		}

		[Fact]
		public void AKnownCdKeyGivesItsGoodsOnceAndASecondUseIsRefused() {
			OpenSettings();
			RedeemKey("WULIN2014");
			Assert.True(RunUntil(() => Notice == "兑换成功，你可以去背包查看"));
			Assert.Equal(5, School.getGoodsByGoodsId(GoodsConfigData.LAMIAN_ID).num);
			// One redemption gives 5 of the LAMIAN goods and 1 of the COMPETITION goods.
			Assert.Equal(1, School.getGoodsByGoodsId(GoodsConfigData.COMPETITION_ID).num);

			RedeemKey("WULIN2014");
			Assert.True(RunUntil(() => Notice == "兑换失败，CD-Key已经被使用过啦"));
			RedeemKey("NOSUCHKEY");
			Assert.True(RunUntil(() => Notice == "兑换失败，请检查你的CD-Key"));
			// Still 5 after a reused key and an unknown key, so neither refusal added any goods.
			Assert.Equal(5, School.getGoodsByGoodsId(GoodsConfigData.LAMIAN_ID).num);
		}

		[Fact]
		public void TheSoundSwitchIsKeptAcrossARestart() {
			OpenSettings();
			Transform sound = Screen.Find("SetUpMain/button1/checkBox");
			Assert.True(sound.GetComponent<UICheckbox>().isChecked);
			// The sound box starts checked, so this click turns sound off. The two clicks on
			// button0 below leave music checked again.
			Click(sound);
			Click(Screen.Find("SetUpMain/button0/checkBox"));	// music off, then on again
			Click(Screen.Find("SetUpMain/button0/checkBox"));

			// Disposing and making a new session acts as a restart: only what was written to
			// PlayerPrefs carries over, so sound comes back unchecked and music checked.
			session.Dispose();
			session = new GameSession();
			OpenSettings();
			Assert.False(Screen.Find("SetUpMain/button1/checkBox").GetComponent<UICheckbox>().isChecked);
			Assert.True(Screen.Find("SetUpMain/button0/checkBox").GetComponent<UICheckbox>().isChecked);
		}

		[Fact]
		public void ABugReportReachesTheServer() {
			OpenSettings();
			Frame.RunFor(3);
			Click(Screen.Find("SetUpMain/ButtonBug"));
			Type(Screen.Find("BugCallBack/input"), "关卡二打不过");
			Click(Screen.Find("BugCallBack/ButtonSend"));
			Assert.Equal("感谢您的意见和反馈", Notice);
			// The typed text must appear in the server account's bugReports list; the Notice above
			// is shown at once, before any reply.
			Assert.True(RunUntil(() => session.Servers.Accounts.Find("hero").bugReports.Contains("关卡二打不过")));
		}

		[Fact]
		public void ResettingTheAccountDeletesTheRoleAndLeadsBackToLogin() {
			OpenSettings();
			Click(Screen.Find("SetUpMain/ButtonReset"));
			string text = Label(Screen.Find("resetAccountWarming/LabelUP"));
			// The code is the 6 characters right after the three-character marker 请输入. For a text
			// holding 请输入Ab12Cd, IndexOf finds the marker, and +3 moves past it to Ab12Cd.
			string code = text.Substring(text.IndexOf("请输入") + 3, 6);
			Type(Screen.Find("resetAccountWarming/input"), "wrong");
			Click(Screen.Find("resetAccountWarming/ButtonOK"));
			Assert.Equal("验证码有误，区分大小写", Notice);

			Type(Screen.Find("resetAccountWarming/input"), code);
			Click(Screen.Find("resetAccountWarming/ButtonOK"));
			Assert.True(RunUntil(() => Notice == "重置成功，返回登陆界面"));
			Assert.True(RunUntil(() => LoginAboutControl.instance.gameObject.activeInHierarchy));
			// After the reset, the server's hero account has no school left.
			Assert.Null(session.Servers.Accounts.Find("hero").school);
		}

		[Fact]
		public void TheHelpAndActivityPagesShowTheirTables() {
			OpenSettings();
			Click(Screen.Find("SetUpMain/ButtonHelp"));
			Transform grid = Screen.Find("Helper/Back/DragPanel/Grid");
			// The help page builds 8 rows. The title shown is checked against the second row's
			// label.
			Assert.Equal(8, grid.childCount);
			Assert.Equal("如何招募弟子", Label(grid.GetChild(1).Find("Label")));
			Assert.Equal("如何升级", Label(Screen.Find("Helper/Title")));

			Click(Screen.Find("Helper/ButtonBack"));
			Click(Screen.Find("SetUpMain/ButtonActivity"));
			grid = Screen.Find("Activity/Back/DragPanel/Grid");
			Assert.Equal(2, grid.childCount);
			// Only the first activity row is checked for its "new" mark; clicking the second row
			// sets the page title.
			Assert.True(grid.GetChild(0).Find("new").gameObject.activeSelf);
			Click(grid.GetChild(1));
			Assert.Equal("充值返利", Label(Screen.Find("Activity/Title")));
			// the page's back, then the screen's close: the main UI again
			Click(Screen.Find("Activity/ButtonBack"));
			Assert.True(Screen.Find("SetUpMain").gameObject.activeSelf);
			Click(Screen.Find("ButtonClose"));
			Frame.Run();
			Assert.Null(Screen);
			Assert.True(Head.gameObject.activeInHierarchy);
		}
	

		// The main UI's debug input (bottom-left Input): "/sendDC types values" clicked sends a blocking [10] request;
		// the stand-in keeps it and answers, and SendDebugDCResponse logs the reply.
		[Fact]
		public void TheDebugInputSendsADCRequestAndItsReplyComesBack() {
			LogInAsHero();
			// InputChat is the input the /sendDC command is typed into; clicking it sends the
			// command.
			Transform input = MainUICtroler.instance.InputChat.transform;
			Type(input, "/sendDC byte,int 1,42");
			TextWriter old = Console.Out;
			StringWriter log = new StringWriter();
			// Console output is captured so the reply's log line can be awaited. The finally block
			// restores the old writer even when the wait's assert fails.
			Console.SetOut(log);
			try {
				Click(input);
				Assert.True(RunUntil(() => log.ToString().Contains("接收消息成功")));
			} finally { Console.SetOut(old); }
			// The recorded request ends with the encoded values. The byte 1 gives 01, and the int
			// 42 gives four bytes, high byte first: 00-00-00-2A, since 42 is 0x2A.
			Assert.Contains(session.Servers.Accounts.Find("hero").debugRequests, t => t.EndsWith("[01-00-00-00-2A]"));
		}
	}
}
