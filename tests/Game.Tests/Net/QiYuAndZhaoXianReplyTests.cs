/*
 * Puts a GameConnectServer proxy on the NET facade whose game-server slot forwards to a NetLink.
 * The test then sends the game's own notifications: QyBuBaiCommand and ZhaoXianCommand build the
 * requests, the StandInServer answers them, and the responses post the parsed result to a facade
 * where a recording mediator holds it. The facades are cleared and the proxy is rebuilt at the
 * start of each test, so one test's mediators and commands do not reach the other.
 */
using System.Collections.Generic;
using com.game.net;
using game.facade;
using game.facade.net;
using game.model.proxy.app;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using StandIn;
using Xunit;

namespace Game.Tests.Net
{
	// The game's own commands (QyBuBaiCommand, ZhaoXianCommand) send through GameConnectServer; their replies are read by the
	// responses written for them and come back to the UI's facades.
	[Collection("Engine")]
	public class QiYuAndZhaoXianReplyTests
	{
		// Stands for the game-server link in GameConnectServer's pool: hands requests to the test's NetConnect.
		class Forward : game.net.IConnectListener
		{
			/// <summary>
			/// This link's NetConnect does the actual sending; only sendBlock and send use it, and
			/// the other members do nothing.
			/// </summary>
			readonly NetLink link;
			public Forward(NetLink link) { this.link = link; }
			public void sendBlock(IByteBuffer data, IResponse response) { link.Connect.sendBlock(data, response); }
			public void send(IByteBuffer data) { link.Connect.send(data); }
			public void connectionOpened(game.net.IConnect c) { }
			public void connectionClosed(game.net.IConnect c) { }
			public void connectionError(game.net.IConnect c, string msg) { }
			public void messageArrived(game.net.IConnect c, IByteBuffer data) { }
			public void connectToServer(string host, int port) { }
			public void close() { }
			public void setCodeKit(ICodeKit c) { }
			public void update() { }
			public int setConnectKey() { return 0; }
			public void setConnectKey(int key) { }
		}

		/// <summary>
		/// Records every notification whose name is in the list it was given; the tests use it on
		/// the POP facade and on the named ZhaoXian facade.
		/// </summary>
		class Recorder : Mediator
		{
			readonly List<string> names;
			public readonly List<INotification> Got = new List<INotification>();
			public Recorder(params string[] names) : base("recorder") { this.names = new List<string>(names); }
			public override List<string> ListNotificationInterests { get { return names; } }
			public override void HandleNotification(INotification notification) { Got.Add(notification); }
		}

		static NetLink Start(StandInServer server) {
			Facade.RemoveAll();
			Facade.FacadeFactory = GameFacade.CreateFacade;
			NetLink link = new NetLink(server);
			// Built with null arguments and handed the forwarder under gameServerId, so requests
			// aimed at the game server go to the test's link.
			GameConnectServer connect = new GameConnectServer(null, null);
			connect.regiestConnect(GameConnectServer.gameServerId, new Forward(link));
			// Registered on the NET facade as the connection proxy that the commands send through.
			NetFacade.GetInstance().RegisterProxy(connect);
			return link;
		}

		[Fact]
		public void BubaiBossRequestComesBackAsGetBossOnPop() {
			StandInServer server = new StandInServer("test", 0) { Quiet = true };
			// Module 46 command 1 answers with an int, a bool and an int: 5001, true and 3600.
			server.Dispatch.Block(46, 1, (r, c) => c.Reply(r, new WireWriter().Int(5001).Bool(true).Int(3600).ToArray()));
			using (NetLink link = Start(server)) {
				Recorder pop = new Recorder("GET_BOSS");
				Facade.GetInstance(GameFacade.POP_FACADE).RegisterMediator(pop);
				NetFacade.GetInstance().RegisterCommand("QIYU_BUBAI", new QyBuBaiCommand());

				game.util.Dictionary body = new game.util.Dictionary();
				body["type"] = QyBuBaiType.GetData;
				// With type GetData, the command's request is answered by the 46/1 handler above.
				NetFacade.GetInstance().SendNotification("QIYU_BUBAI", body);

				Assert.True(link.Pump(() => pop.Got.Count == 1));
				// The reply's three fields arrive in a Dictionary as id, isOpen and time.
				game.util.Dictionary boss = (game.util.Dictionary)pop.Got[0].Body;
				Assert.Equal(5001, (int)boss["id"]);
				Assert.True((bool)boss["isOpen"]);
				Assert.Equal(3600, (int)boss["time"]);
			}
		}

		[Fact]
		public void ZhaoXianRecruitReplyFillsTheResultForTheUi() {
			StandInServer server = new StandInServer("test", 0) { Quiet = true };
			int mode = 0, tag = 0;
			server.Dispatch.Block(41, 4, (r, c) => {
				// The handler reads two ints from the request and echoes the second one back as
				// the tag.
				mode = r.Fields.Int();
				tag = r.Fields.Int();
				c.Reply(r, new WireWriter().Bool(true).Int(tag).Int(11000020).Int(20031).Int(5).ToArray());
			});
			using (NetLink link = Start(server)) {
				Recorder zhaoXian = new Recorder("ZhaoXianClent");
				Facade.GetInstance("ZhaoXian_Facade").RegisterMediator(zhaoXian);
				NetFacade.GetInstance().RegisterCommand("ZhaoXian", new ZhaoXianCommand());

				// Of the three arguments, 4 comes back as XiaoMoKuai, 2 is sent as the first int,
				// and 1 is sent as the second int, which the server echoes as the tag.
				NetFacade.GetInstance().SendNotification("ZhaoXian", new ZhaoXianCommandNetwork(4, 2, 1));

				Assert.True(link.Pump(() => zhaoXian.Got.Count == 1));
				Assert.Equal(2, mode);
				ZhaoXianClent clent = (ZhaoXianClent)zhaoXian.Got[0].Body;
				Assert.Equal(4, clent.XiaoMoKuai);
				Assert.True(clent.zhaoXianSucced.isSucced);
				// tag is 1 only because the server echoed what the request carried.
				Assert.Equal(1, clent.zhaoXianSucced.tag);
				Assert.Equal(11000020, clent.zhaoXianSucced.wuPinId);
				Assert.Equal(20031, clent.zhaoXianSucced.zhaoXianDiziId);
				Assert.Equal(5, clent.zhaoXianSucced.num);
			}
		}
	}
}
