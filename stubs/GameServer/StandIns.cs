// Stand-in for the game's servers, written for this project: the login web server, the data centre and the game server started together.
namespace StandIn
{
	public class StandIns
	{
		public readonly Accounts Accounts;
		public readonly LoginWeb Web;
		public readonly StandInServer DataCentre;
		public readonly StandInServer GameServer;

		// Ports 0 = free ports; accountsFile null = accounts.json beside the stand-in.
		public StandIns(int httpPort, int dataCentrePort, int gameServerPort, string accountsFile = null, bool quiet = false)
		{
			Accounts = Accounts.Load(accountsFile ?? Accounts.DefaultFile);
			DataCentre = new StandInServer("data centre", dataCentrePort) { Quiet = quiet };
			GameServer = new StandInServer("game server", gameServerPort) { Quiet = quiet };
			Web = new LoginWeb(Accounts, httpPort, () => DataCentre.Port) { Quiet = quiet };
			LoginReplies.Register(DataCentre, GameServer, Accounts);
			BagReplies.Register(this);
			DiZiReplies.Register(this);
			SchoolReplies.Register(this);
			SettingsReplies.Register(this);
			EquipReplies.Register(this);
			GuanQiaReplies.Register(this);
			WuXueReplies.Register(this);
			YongChuangReplies.Register(this);
			ZhenFaReplies.Register(this);
			QiYuReplies.Register(this);
			WuLinPuReplies.Register(this);
			ZhaoXianReplies.Register(this);
			LunJianReplies.Register(this);
			LveDuoReplies.Register(this);
			ChatReplies.Register(this);
			MuBiaoReplies.Register(this);
			ZhuShouReplies.Register(this);
			StoreReplies.Register(this);
			GuideReplies.Register(this);
			XiuLianReplies.Register(this);
			DiZiAboutReplies.Register(this);
		}

		// Starts all three in-process (tests: Start(0, 0, 0), then read the ports).
		public static StandIns Start(int httpPort, int dataCentrePort, int gameServerPort, string accountsFile = null, bool quiet = true)
		{
			StandIns s = new StandIns(httpPort, dataCentrePort, gameServerPort, accountsFile, quiet);
			s.DataCentre.Start();
			s.GameServer.Start();
			s.Web.Start();
			return s;
		}

		public int HttpPort { get { return Web.Port; } }
		public int DataCentrePort { get { return DataCentre.Port; } }
		public int GameServerPort { get { return GameServer.Port; } }

		public void Stop()
		{
			Web.Stop();
			GameServer.Stop();
			DataCentre.Stop();
		}
	}
}
