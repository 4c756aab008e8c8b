using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// J18: the settings screen opened from the main UI's menu: sound, CD key, bug report, account reset, help and activities.
	[Collection("Engine")]
	public class SettingsTests : IDisposable
	{
		GameSession session = new GameSession();

		public void Dispose() {
			session.Dispose();
			PlayerPrefs.SetInt("YinXiaoShutDown", 0);	// the sound on again for the next tests
		}

		static Transform Screen { get { return Child(GUIManage.Instance.transform, "SetUpUI(Clone)"); } }

		static Transform Child(Transform t, string name) {
			foreach (Transform c in t) if (c.name == name) return c;
			return null;
		}

		// Logs in and clicks the menu's settings button (Button_X/Panel/Buttonset).
		static void OpenSettings() {
			LogInAsHero();
			Click(MainUICtroler.instance.panels[4].transform.Find("Panel/Buttonset"));
			Assert.NotNull(Screen);
			Frame.Run();
		}

		// A button of the screen, with the UIButtonMessage its prefab gives it (the art is missing), clicked.
		static void Press(string path, string function) {
			Transform button = Screen.Find(path);
			UIButtonMessage m = button.GetComponent<UIButtonMessage>();
			m.target = Screen.gameObject;
			m.functionName = function;
			Click(button);
		}

		static void RedeemKey(string key) {
			Press("SetUpMain/ButtonCDKey", "ShowGift");
			Type(Screen.Find("CDKey/input"), key);
			Press("CDKey/ButtonOK", "GoCDKey");
		}

		[Fact]
		public void AKnownCdKeyGivesItsGoodsOnceAndASecondUseIsRefused() {
			OpenSettings();
			RedeemKey("WULIN2014");
			Assert.True(RunUntil(() => Notice == "兑换成功，你可以去背包查看"));
			Assert.Equal(5, School.getGoodsByGoodsId(GoodsConfigData.LAMIAN_ID).num);
			Assert.Equal(1, School.getGoodsByGoodsId(GoodsConfigData.COMPETITION_ID).num);

			RedeemKey("WULIN2014");
			Assert.True(RunUntil(() => Notice == "兑换失败，CD-Key已经被使用过啦"));
			RedeemKey("NOSUCHKEY");
			Assert.True(RunUntil(() => Notice == "兑换失败，请检查你的CD-Key"));
			Assert.Equal(5, School.getGoodsByGoodsId(GoodsConfigData.LAMIAN_ID).num);
		}

		[Fact]
		public void TheSoundSwitchIsKeptAcrossARestart() {
			OpenSettings();
			Transform sound = Screen.Find("SetUpMain/button1/checkBox");
			Assert.True(sound.GetComponent<UICheckbox>().isChecked);
			Click(sound);
			Click(Screen.Find("SetUpMain/button0/checkBox"));	// music off, then on again
			Click(Screen.Find("SetUpMain/button0/checkBox"));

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
			Press("SetUpMain/ButtonBug", "ShowBugCallback");
			Type(Screen.Find("BugCallBack/input"), "关卡二打不过");
			Press("BugCallBack/ButtonSend", "sendTheBugMessage");
			Assert.Equal("感谢您的意见和反馈", Notice);
			Assert.True(RunUntil(() => session.Servers.Accounts.Find("hero").bugReports.Contains("关卡二打不过")));
		}

		[Fact]
		public void ResettingTheAccountDeletesTheRoleAndLeadsBackToLogin() {
			OpenSettings();
			Press("SetUpMain/ButtonReset", "ShowResetAccountWarming");
			string text = Label(Screen.Find("resetAccountWarming/LabelUP"));
			string code = text.Substring(text.IndexOf("请输入") + 3, 6);
			Type(Screen.Find("resetAccountWarming/input"), "wrong");
			Press("resetAccountWarming/ButtonOK", "ResetAccount");
			Assert.Equal("验证码有误，区分大小写", Notice);

			Type(Screen.Find("resetAccountWarming/input"), code);
			Press("resetAccountWarming/ButtonOK", "ResetAccount");
			Assert.True(RunUntil(() => Notice == "重置成功，返回登陆界面"));
			Assert.True(RunUntil(() => LoginAboutControl.instance.gameObject.activeInHierarchy));
			Assert.Null(session.Servers.Accounts.Find("hero").school);
		}

		[Fact]
		public void TheHelpAndActivityPagesShowTheirTables() {
			OpenSettings();
			Press("SetUpMain/ButtonHelp", "ShowHelper");
			Transform grid = Screen.Find("Helper/Back/DragPanel/Grid");
			Assert.Equal(2, grid.childCount);
			Assert.Equal("如何招募弟子", Label(grid.GetChild(1).Find("Label")));
			Assert.Equal("如何升级", Label(Screen.Find("Helper/Title")));

			Press("Helper/ButtonBack", "GoBackToMain");
			Press("SetUpMain/ButtonActivity", "ShowActivity");
			grid = Screen.Find("Activity/Back/DragPanel/Grid");
			Assert.Equal(2, grid.childCount);
			Assert.True(grid.GetChild(0).Find("new").gameObject.activeSelf);
			Click(grid.GetChild(1));
			Assert.Equal("充值返利", Label(Screen.Find("Activity/Title")));
		}
	

		// The main UI's debug input (bottom-left Input): "/sendDC types values" clicked sends a blocking [10] request;
		// the stand-in keeps it and answers, and SendDebugDCResponse logs the reply.
		[Fact]
		public void TheDebugInputSendsADCRequestAndItsReplyComesBack() {
			LogInAsHero();
			Transform input = MainUICtroler.instance.InputChat.transform;
			Type(input, "/sendDC byte,int 1,42");
			TextWriter old = Console.Out;
			StringWriter log = new StringWriter();
			Console.SetOut(log);
			try {
				Click(input);
				Assert.True(RunUntil(() => log.ToString().Contains("接收消息成功")));
			} finally { Console.SetOut(old); }
			Assert.Contains(session.Servers.Accounts.Find("hero").debugRequests, t => t.EndsWith("[01-00-00-00-2A]"));
		}
	}
}
