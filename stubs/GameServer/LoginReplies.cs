// Stand-in for the game's servers, written for this project: the login flow's answers on the data centre and the game server.
namespace StandIn
{
	public static class LoginReplies
	{
		// A text id of 005_Game/Resources/config/LanguageConfigData.txt ("登录失败"): LanguageKit looks the fault up there.
		public const string LoginFailed = "LoginFailStr";
		// "该门派名已被使用": another account's school has the name asked for
		public const string SchoolNameTaken = "MenPaiMingYiCunZai";

		public static void Register(StandInServer dataCentre, StandInServer gameServer, Accounts accounts)
		{
			// data centre [2][1] login, [2][3] register: [UTF realName][UTF password][UTF sid] -> LoginDCResponse / RegistDCResponse
			dataCentre.Dispatch.Block(2, 1, (r, c) => Login(r, c, accounts, gameServer, false));
			dataCentre.Dispatch.Block(2, 3, (r, c) => Login(r, c, accounts, gameServer, true));
			// data centre [10][1] create the role: [UTF realName][UTF roleName][UTF sessionId] -> CreateRoleDCResponse: the new role
			// (a school name another account has: fault SchoolNameTaken)
			dataCentre.Dispatch.Block(10, 1, (r, c) => {
				Account a = accounts.Find(r.Fields.UTF());
				string roleName = r.Fields.UTF();
				if (a == null) { c.Fault(r, 500, LoginFailed); return; }
				lock (accounts.Lock) {
					if (accounts.accounts.Exists(o => o != a && o.school != null && o.school.campName == roleName)) { c.Fault(r, 500, SchoolNameTaken); return; }
					accounts.CreateSchool(a, roleName);
					c.Reply(r, Role(new WireWriter(), a).ToArray());
				}
			});
			// game server [2][1] join: [UTF realName][UTF roleName][int roleId][UTF sessionId][int serverId][int gameId]
			// -> JionGameDCResponse: byte campId; byte selectLine; bool first login; on a first login byte n, n x int diziId offered
			gameServer.Dispatch.Block(2, 1, (r, c) => {
				Account a = accounts.Find(r.Fields.UTF());
				if (a == null || a.school == null) { c.Fault(r, 500, LoginFailed); return; }
				// the account joined again from elsewhere: the older link is told ([34][0] dinghao, then [39][0] the kick)
				foreach (Connection other in gameServer.Connections())
					if (other != c && other.State == a && !other.Muted) {
						other.Push(34, new WireWriter().Byte(0).ToArray());
						other.Push(39, new WireWriter().Byte(0).ToArray());
						other.State = null;
					}
				c.State = a;
				lock (accounts.Lock) {
					bool first = a.school.disciples.Count == 0;
					WireWriter w = new WireWriter().Byte(a.school.camp).Byte(1).Bool(first);
					if (first) {
						w.Byte(accounts.offeredDisciples.Count);
						foreach (int id in accounts.offeredDisciples) w.Int(id);
					}
					c.Reply(r, w.ToArray());
				}
			});
			// game server [10][2] the first disciple chosen: [int diziId] -> CreateFirstDiZiDCResponse (empty)
			gameServer.Dispatch.Block(10, 2, (r, c) => {
				Account a = c.State as Account;
				if (a == null) { c.Fault(r, 500, LoginFailed); return; }
				accounts.AddDisciple(a, r.Fields.Int());
				c.Reply(r);
			});
			// game server [8] enter the game: [int versionid] -> JoinGameBackDCResponse: the whole SchoolInfoVO
			gameServer.Dispatch.Block(8, Dispatch.NoCmd, (r, c) => {
				Account a = c.State as Account;
				if (a == null) { c.Fault(r, 500, LoginFailed); return; }
				lock (accounts.Lock) {
					c.Reply(r, SchoolWriter.Write(a.school, a.roleId));
					ChatReplies.Badges(c, a.school); // the badges follow
				}
			});
		}

		// byte roleNum; roles (HeroPlayerVO); UTF sessionId; UTF realName; byte campNum; per camp byte maintainInfo, byte line, byte state, UTF ip, int port.
		// The role joins "<camp>:1" and the one camp entry is line = camp, state = 1: the game looks up campDic[camp + ":" + 1].
		private static void Login(Request r, Connection c, Accounts accounts, StandInServer gameServer, bool register)
		{
			string name = r.Fields.UTF(), password = r.Fields.UTF(), sid = r.Fields.UTF();
			Account a = register ? accounts.Add(name, password) ?? accounts.Find(name) : accounts.Find(name);
			if (a == null || a.password != password) { c.Fault(r, 500, LoginFailed); return; }
			c.State = a;
			lock (accounts.Lock) {
				WireWriter w = new WireWriter().Byte(a.school == null ? 0 : 1);
				if (a.school != null) Role(w, a);
				w.UTF(sid.Length > 0 ? sid : accounts.NewSession(a)).UTF(a.name);
				int camp = a.school != null ? a.school.camp : accounts.newSchool.camp;
				w.Byte(1).Byte(0).Byte(camp).Byte(1).UTF("127.0.0.1").Int(gameServer.Port);
				c.Reply(r, w.ToArray());
			}
		}

		// HeroPlayerVO.bytesRead: UTF roleName; int roleId; byte sex; byte camp; byte grade; byte selected; byte mid; byte liveState; UTF jionServer.
		private static WireWriter Role(WireWriter w, Account a)
		{
			School s = a.school;
			return w.UTF(s.campName).Int(a.roleId).Byte(a.sex).Byte(s.camp).Byte(1).Byte(1).Byte(1).Byte(1).UTF(s.camp + ":1");
		}
	}
}
