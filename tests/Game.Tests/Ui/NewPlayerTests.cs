/*
 * Walks a player with no account from the login screen to the main UI: register, pick the first
 * server, name the school, choose a disciple. The Register and CreateSchool helpers only click and
 * wait. They assert nothing, so a step that fails shows up in a later assertion. The failure tests
 * stay on one screen and check the notice text and that the screen's button is still there. Each
 * test gets a fresh GameSession, which is disposed after it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// A new player: registers on the login screen, creates the school on the create screen, chooses the first disciple.
	[Collection("Engine")]
	public class NewPlayerTests : IDisposable
	{
		readonly GameSession session = new GameSession();

		public void Dispose() { session.Dispose(); }

		/// <summary>
		/// This property reads CreatPlayerUI.Instance each time it is used, so it throws if the
		/// create screen has not been made yet.
		/// </summary>
		static Transform CreateScreen { get { return CreatPlayerUI.Instance.transform; } }

		// Registers through the login screen and picks the server: the create screen opens.
		static void Register(string name, string pwd) {
			Type(LoginScreen.Find("Input_Name"), name);
			Type(LoginScreen.Find("Input_Pwd"), pwd);
			Click(LoginScreen.Find("Button_Register"));
			// Registration counts as accepted once the server grid has at least one entry, and the
			// first entry is the one clicked.
			RunUntil(() => ServerGrid.childCount > 0);
			Click(ServerGrid.GetChild(0));
			// The result of this wait is not checked, so a create screen that never opens fails
			// later, at the first CreateScreen lookup.
			RunUntil(() => CreatPlayerUI.Instance != null && CreatPlayerUI.Instance.gameObject.activeInHierarchy);
		}

		static void CreateSchool(string school) {
			Type(CreateScreen.Find("Input_Name"), school);
			Click(CreateScreen.Find("Button_Create"));
		}

		[Fact]
		public void ANewPlayerRegistersCreatesTheSchoolAndChoosesTheFirstDisciple() {
			Register("newcomer", "secret");
			CreateSchool("天山派");
			Transform offered = null;
			// The lambda stores the list it found in offered, so the same transform is used for
			// the order check and the click that follow.
			RunUntil(() => (offered = CreateScreen.Find("DiZiList")) != null && offered.childCount == 3);
			Assert.Equal(new[] { "10001", "10002", "10003" }, new[] { offered.GetChild(0).name, offered.GetChild(1).name, offered.GetChild(2).name });

			Click(offered.Find("10002"));
			// The wait ends when the main UI has all 12 panels and the head shows the new school's
			// name.
			RunUntil(() => MainUICtroler.instance.panels.Count == 12 && Label(Head.Find("name1")) == "天山派");
			Assert.Equal("天山派", Label(Head.Find("name1")));
			// The school's disciples are exactly the one clicked, 10002, and not all three that
			// were offered.
			Assert.Equal(new[] { 10002 }, new List<int>(School.diZiList.Keys));
			Assert.True(MainUICtroler.instance.panels[2].activeSelf);
		}

		[Fact]
		public void ANameWithAnAmpersandIsRegisteredAndLogsInWhole() {
			Register("tom&jerry", "secret");
			Assert.True(CreatPlayerUI.Instance != null && CreatPlayerUI.Instance.gameObject.activeInHierarchy);
		}

		[Fact]
		public void ATakenSchoolNameShowsTheServersRefusalAndStaysOnTheCreateScreen() {
			Register("newcomer", "secret");
			CreateSchool("逍遥派");
			RunUntil(() => SystemInfoControl.Instance.gameObject.activeSelf);
			Assert.Equal("该门派名已被使用", Notice);
			Frame.RunFor(1);
			Assert.True(CreateScreen.Find("Button_Create").gameObject.activeInHierarchy);
			// School is still null because the refused name created nothing, so a second name can
			// be tried on the same screen.
			Assert.Null(School);

			CreateSchool("天山派");
			Assert.True(RunUntil(() => CreateScreen.Find("DiZiList") != null && CreateScreen.Find("DiZiList").childCount == 3));
		}

		[Fact]
		public void RegisteringAnExistingNameShowsTheRegisterFailure() {
			// Register is not used here because it would wait for a server grid that a refused
			// registration never fills.
			Type(LoginScreen.Find("Input_Name"), "hero");
			Type(LoginScreen.Find("Input_Pwd"), "other");
			Click(LoginScreen.Find("Button_Register"));
			RunUntil(() => SystemInfoControl.Instance.gameObject.activeSelf);
			Assert.Equal("注册失败：帐号已存在", Notice);
			Frame.RunFor(1);
			// No server entries exist, which shows the refusal stopped the flow before server
			// selection.
			Assert.Equal(0, ServerGrid.childCount);
			Assert.True(LoginScreen.Find("Button_Register").gameObject.activeSelf);
		}
	}
}
