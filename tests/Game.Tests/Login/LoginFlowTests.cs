using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml;
using com.config;
using com.game.common.game.model.vo.system;
using com.game.net;
using game.controller;
using game.controller.gamerun;
using game.controller.login;
using game.controller.net;
using game.controller.net.gameserver;
using game.facade;
using game.facade.data;
using game.facade.net;
using game.model.netip;
using game.model.proxy;
using game.model.proxy.app;
using game.model.proxy.roles;
using game.model.vo.HeroPlayer;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using StandIn;
using Xunit;

namespace Game.Tests.Login
{
	// The login flow through the game's own commands and responses against the three stand-ins, on free loopback ports.
	[Collection("Engine")]
	public class LoginFlowTests
	{
		// Sends the game server's join request as JiaruGameCommand does ([2][1][UTF realName][UTF roleName][int roleId][UTF sessionId]
		// [int serverId][int gameId]) and, on a reply that is no first login, JION_GAME_C as JionGameDCResponse does.
		// Stands in for those two first-commit files until NetInitCommand (NetInitCommand.VersionID) compiles.
		class JoinLikeJiaruGameCommand : NetBaseCommand
		{
			public int CampId = -1, SelectLine = -1;
			public bool? FirstLogin;

			public override void execute(INotification notification) {
				Dictionary data = (Dictionary)notification.Body;
				IByteBuffer buff = getByteBuffer();
				buff.writeByte(2);
				buff.writeByte(1);
				buff.writeUTF((string)game.model.proxy.roles.Login.getInstance().userInfo["realName"]);
				buff.writeUTF((string)data["roleName"]);
				buff.writeInt((int)data["roleId"]);
				buff.writeUTF(game.model.proxy.roles.Login.getInstance().sessionId);
				buff.writeInt(1);
				buff.writeInt(1);
				getConnect().sendBlock(buff, new Joined { Command = this }, 2);
			}

			class Joined : BaseResponse
			{
				public JoinLikeJiaruGameCommand Command;
				public override void onFault(IByteBuffer data) { }
				public override void onSuccess(IByteBuffer data) {
					Command.CampId = data.readByte();
					Command.SelectLine = data.readByte();
					Command.FirstLogin = data.readBoolean();
					if (Command.FirstLogin == false) {
						Dictionary d = new Dictionary();
						d["versionid"] = 0;
						NetFacade.GetInstance().SendNotification(NetFacadeCMD.JION_GAME_C, d);
					}
				}
			}
		}

		static byte[] Get(string url) {
			UnityEngine.WWW www = new UnityEngine.WWW(url);
			Stopwatch watch = Stopwatch.StartNew();
			while (!www.isDone && watch.ElapsedMilliseconds < 5000) Thread.Sleep(5);
			return www.bytes;
		}

		[Fact]
		public void LoggingInAsHeroEndsWithTheSchoolOfTheAccountFile() {
			StandIns servers = StandIns.Start(0, 0, 0);
			GameConnectServer connect = new GameConnectServer(null, null);
			try {
				HashMap index = new HashMap();
				GameConfigLoader.load(ref index);

				// the login web server: the session id, then the server list pointing at the data centre
				string web = "http://127.0.0.1:" + servers.HttpPort;
				WireReader login = new WireReader(Get(web + "/erating/simple/login?name=hero&password=123456&platform=0"));
				Assert.Equal(0, login.Int());
				string sid = login.UTF();
				Assert.NotEqual(0, new WireReader(Get(web + "/erating/simple/login?name=hero&password=nope&platform=0")).Int());
				WireReader portal = new WireReader(Get(web + "/erating/portal?sid=" + sid));
				Assert.Equal(0, portal.Int());
				Assert.Equal(1, portal.Int());
				ServerList server = new ServerList {
					serverIp = portal.UTF(), port = portal.Int(), zoneId = portal.UTF(), serverId = portal.Int(),
					serverName = portal.UTF(), serverRemark = portal.UTF(), serverStatus = portal.Int(), isRole = portal.Bool()
				};
				Assert.Equal(servers.DataCentrePort, server.port);
				Assert.True(server.isRole);

				// the facades and the net commands of the flow, as the start and NetInitCommand set them up
				Facade.RemoveAll();
				Facade.FacadeFactory = GameFacade.CreateFacade;
				string resources = Path.Combine(AppContext.BaseDirectory, "Resources");
				XmlDocument s = new XmlDocument(), m = new XmlDocument();
				s.LoadXml(File.ReadAllText(Path.Combine(resources, "server.xml")));
				m.LoadXml(File.ReadAllText(Path.Combine(resources, "action.xml")));
				XmlRef.serverXml = s["root"];
				XmlRef.server = s["root"]["server1"];
				XmlRef.actionXml = m["root"];
				DataFacade.GetInstance().RegisterProxy(new RolesProxy());
				DataFacade.GetInstance().RegisterProxy(new HeroPlayerInfoProxy());
				NetFacade net = NetFacade.GetInstance();
				net.RegisterProxy(connect);
				net.RegisterCommand(NetFacadeCMD.CONNNECT_C, new ConnectToServerCommand());
				net.RegisterCommand(NetFacadeCMD.SERVER_HAND, new QueryKeyCommand());
				net.RegisterCommand(NetFacadeCMD.LOGIN_C, new ConnectDataCommand());
				net.RegisterCommand(NetFacadeCMD.LOGIN_GAME_C, new LoginDCCommand());
				net.RegisterCommand(NetFacadeCMD.JIARUGAME_C, new ConnectServerCommand());
				JoinLikeJiaruGameCommand join = new JoinLikeJiaruGameCommand();
				net.RegisterCommand(NetFacadeCMD.JIARUGAME_GAME_C, join);
				net.RegisterCommand(NetFacadeCMD.JION_GAME_C, new JionGameCommand());

				Dictionary userInfo = new Dictionary();
				userInfo["realName"] = "hero";
				userInfo["password"] = "123456";
				userInfo["sid"] = sid;
				game.model.proxy.roles.Login.getInstance().userInfo = userInfo;
				net.SendNotification(NetFacadeCMD.LOGIN_C, server);

				IProxy hero = DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO);
				Stopwatch watch = Stopwatch.StartNew();
				while (!(hero.Data is SchoolInfoVO) && watch.ElapsedMilliseconds < 10000) {
					connect.Update();
					UnityEngine.Frame.Run();
					Thread.Sleep(5);
				}

				Assert.Equal(1, join.CampId);
				Assert.Equal(1, join.SelectLine);
				Assert.False(join.FirstLogin);
				SchoolInfoVO school = Assert.IsType<SchoolInfoVO>(hero.Data);
				Assert.Equal("逍遥派", school.campName);
				Assert.Equal(3, school.campLv);
				Assert.Equal(5000, school.money);
				Assert.Equal(200, school.yuanBao);
				Assert.Equal(new[] { 10001, 10002 }, new System.Collections.Generic.List<int>(school.diZiList.Keys));
				Assert.Equal(5, school.diZiList[10001].lv);
				Assert.Equal(3, school.getGoodsByGoodsId(13000005).num);
				Assert.Equal(3, school.goodsList.Count);
			} finally {
				connect.close(2u);
				connect.close(1u);
				servers.Stop();
			}
		}
	}
}
