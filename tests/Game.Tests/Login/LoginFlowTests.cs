/*
 * Runs the login and registration paths end to end. The game's controllers post to an HTTP login
 * server on a free loopback port, probe commands catch the server list and the notice, and the
 * test then sends LOGIN_C to reach the game server and checks what lands in the proxies. Before
 * every test, the constructor rebuilds the facades, the tables and the net commands from
 * server.xml and action.xml; after every test, Dispose closes both connections and the servers.
 * RunUntil pumps the GameConnectServer proxy and the frame loop together, because the coroutines
 * advance on frames and the sockets advance on Update.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using com.config;
using com.game.common.game.model.vo.system;
using game.controller.net;
using game.facade;
using game.facade.data;
using game.facade.net;
using game.model.proxy;
using game.model.proxy.app;
using game.model.vo.HeroPlayer;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using StandIn;
using UnityEngine;
using Xunit;

namespace Game.Tests.Login
{
	// The login flow through the game's own LoginController, NetInitCommand's commands and the responses, against the three
	// stand-ins on free loopback ports. The login screen comes later: a probe takes the server list in its place.
	[Collection("Engine")]
	public class LoginFlowTests : IDisposable
	{
		/// <summary>
		/// Records whether its notification arrived and with what body; if it never arrives, Got
		/// stays false and Body stays null.
		/// </summary>
		class Probe : SimpleCommand
		{
			public bool Got;
			public object Body;
			public override void Execute(INotification notification) { Got = true; Body = notification.Body; }
		}

		/// <summary>
		/// This is a field initializer, so each test starts its own servers on free ports before
		/// the constructor runs.
		/// </summary>
		readonly StandIns servers = StandIns.Start(0, 0, 0, null, true);
		readonly Probe serverList = new Probe(), notice = new Probe();

		public LoginFlowTests() {
			Frame.Reset();
			Facade.RemoveAll();
			Facade.FacadeFactory = GameFacade.CreateFacade;
			HashMap index = new HashMap();
			GameConfigLoader.load(ref index);
			new GameObject("Setup").AddComponent<PlatformSelector>().gameObject.AddComponent<Loading>();
			// Points the login HTTP port at the server started for this test.
			IPConfig.getSelf().loginPort = servers.HttpPort;
			string resources = Path.Combine(AppContext.BaseDirectory, "Resources");
			NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.INIT_NET_C, new NetInitCommand());
			// NetInitCommand is registered first and then fired, with the texts of both XML files
			// as its body.
			NetFacade.GetInstance().SendNotification(NetFacadeCMD.INIT_NET_C,
				new[] { File.ReadAllText(Path.Combine(resources, "server.xml")), File.ReadAllText(Path.Combine(resources, "action.xml")) });
			// SERVERLIST on the NET facade and SHOW_SYSTEM_INFO on the POP facade reach the
			// probes, which hold the list and the notice for the asserts.
			NetFacade.GetInstance().RegisterCommand("SERVERLIST", serverList);
			Facade.GetInstance(GameFacade.POP_FACADE).RegisterCommand("SHOW_SYSTEM_INFO", notice);
		}

		public void Dispose() {
			// Both connection ids are closed, 2u before 1u, and then the servers stop, so each
			// test releases its ports.
			Connect.close(2u);
			Connect.close(1u);
			servers.Stop();
		}

		static GameConnectServer Connect {
			get { return (GameConnectServer)NetFacade.GetInstance().RetrieveProxy(ProxyName.GAMESERVER_PROXY); }
		}

		// Runs frames and the connections until done or 10 s.
		static void RunUntil(Func<bool> done) {
			Stopwatch watch = Stopwatch.StartNew();
			while (!done() && watch.ElapsedMilliseconds < 10000) {
				Connect.Update();
				Frame.Run();
				Thread.Sleep(5);
			}
		}

		[Fact]
		public void AKnownAccountReachesTheGameServerWithTheSchoolOfTheAccountFile() {
			// The coroutine runs on a Loading component, so the frame loop can step it.
			new GameObject("Login").AddComponent<Loading>().StartCoroutine(LoginController.ExecuteLogin("hero", "123456"));
			RunUntil(() => serverList.Got);
			// Exactly one server is listed, and its port is the DataCentrePort of the servers
			// started for this test.
			ServerList server = Assert.Single((ArryList<ServerList>)serverList.Body);
			Assert.Equal(servers.DataCentrePort, server.port);

			NetFacade.GetInstance().SendNotification(NetFacadeCMD.LOGIN_C, server);
			IProxy hero = DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO);
			// The hero proxy's data becomes a SchoolInfoVO once the game server's reply has been
			// read.
			RunUntil(() => hero.Data is SchoolInfoVO);

			SchoolInfoVO school = Assert.IsType<SchoolInfoVO>(hero.Data);
			Assert.Equal("逍遥派", school.campName);
			Assert.Equal(3, school.campLv);
			Assert.Equal(5000, school.money);
			Assert.Equal(200, school.yuanBao);
			// The disciple keys come in the order 10001, 10002.
			Assert.Equal(new[] { 10001, 10002 }, new System.Collections.Generic.List<int>(school.diZiList.Keys));
			Assert.Equal(3, school.getGoodsByGoodsId(13000005).num);
		}

		[Fact]
		public void ANewRegistrationLogsInAndIsSentToCreateItsSchool() {
			Probe noRole = new Probe();
			// A new account with no school ends at CHANGE_TO_SELECT_ROLE on the APPLICATION
			// facade, where this probe catches it.
			Facade.GetInstance(GameFacade.APPLICATION_FACADE).RegisterCommand(game.facade.app.ApplicationCMD.CHANGE_TO_SELECT_ROLE, noRole);
			GameObject screen = new GameObject("dengluUI");
			screen.AddComponent<LoginAboutControl>();
			screen.AddComponent<Loading>().StartCoroutine(RegisterController.ExecuteRegister("newcomer", "secret"));
			RunUntil(() => serverList.Got);

			NetFacade.GetInstance().SendNotification(NetFacadeCMD.LOGIN_C, ((ArryList<ServerList>)serverList.Body)[0]);
			RunUntil(() => noRole.Got);
			Assert.True(noRole.Got);
			// realName in Login's userInfo holds the account name registered above.
			Assert.Equal("newcomer", game.model.proxy.roles.Login.getInstance().userInfo["realName"]);
		}

		[Fact]
		public void AWrongPasswordStopsAtTheLoginFailureAndOpensNoSocket() {
			new GameObject("Login").AddComponent<Loading>().StartCoroutine(LoginController.ExecuteLogin("hero", "nope"));
			RunUntil(() => notice.Got);
			// The notice body is a LanguageData, and its filled text contains the password error
			// message.
			Assert.Contains("密码错误", ((LanguageData)notice.Body).contLast);
			Assert.Null(serverList.Body);
			// Neither connection id has a listener, because the flow stopped before any socket was
			// opened.
			Assert.Null(Connect.getTheSpecialConnectListener(1u));
			Assert.Null(Connect.getTheSpecialConnectListener(2u));
		}
	}
}
