// Stand-in for the game's servers, written for this project: the settings screen: CD keys, bug reports, the
// account reset, and the main UI's debug input (/send, /sendDC).
using System.Collections.Generic;

namespace StandIn
{
	// A CD key of the data file and the goods it gives.
	public class CdKey
	{
		public string key { get; set; }
		public List<Goods> goods { get; set; } = new List<Goods>();
	}

	public static class SettingsReplies
	{
		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			StandInServer gs = s.GameServer;
			// [42][2] a CD key: [UTF key][int platformId] -> CDkeyResponse: int flag (1 given, 0 unknown key, 2 already used by this account).
			// Given: each goods added to the bag, pushed as [16][1] GoodsVO, then [16][4] byte n, n x (byte type 3; int id; int num; long onlyId)
			gs.Dispatch.Block(42, 2, (r, c) => {
				Account a = c.State as Account;
				string key = r.Fields.UTF().Trim();
				int platform = r.Fields.Int();
				lock (accounts.Lock) {
					CdKey k = accounts.cdKeys.Find(x => x.key == key);
					int flag = a == null || a.school == null || k == null ? 0 : a.usedCdKeys.Contains(key) ? 2 : 1;
					gs.Log("CD key " + key + " (platform " + platform + "): " + flag);
					if (flag == 1) {
						a.usedCdKeys.Add(key);
						WireWriter got = new WireWriter().Byte(4).Byte(k.goods.Count);
						foreach (Goods reward in k.goods) {
							BagReplies.Add(c, a.school, reward.id, reward.num);
							got.Byte(3).Int(reward.id).Int(reward.num).Long(0);
						}
						c.Push(16, got.ToArray());
					}
					c.Reply(r, new WireWriter().Int(flag).ToArray());
				}
			});
			// [38] a bug report, sent plain with no cmd: [UTF text]; kept with the account and logged
			gs.Dispatch.Plain(38, Dispatch.NoCmd, (r, c) => {
				Account a = c.State as Account;
				string text = r.Fields.UTF();
				gs.Log("bug report from " + (a == null ? "?" : a.name) + ": " + text);
				if (a != null) lock (accounts.Lock) a.bugReports.Add(text);
			});
			// [37] reset the account -> ResetAccountResponds: bool done. The role (school, disciples, goods) is deleted:
			// the next login creates a new one.
			gs.Dispatch.Block(37, Dispatch.NoCmd, (r, c) => {
				Account a = c.State as Account;
				lock (accounts.Lock) {
					bool done = a != null && a.school != null;
					if (done) a.school = null;
					gs.Log("reset account " + (a == null ? "?" : a.name) + ": " + done);
					c.Reply(r, new WireWriter().Bool(done).ToArray());
				}
			});
			// [10] the debug input's requests, logged: /send plain [10][fields]; /sendDC blocking [10][int id][fields], answered with
			// an empty body (SendDebugDCResponse reads nothing). The framing can't tell them apart: a plain one of 5 bytes or more
			// is taken as blocking, and the client drops the reply, as no request waits for that id.
			// Each is kept with the account (debugRequests).
			gs.Dispatch.Plain(10, Dispatch.NoCmd, (r, c) => Debug(gs, accounts, c, "debug request [10] " + Rest(r.Fields)));
			gs.Dispatch.Block(10, Dispatch.NoCmd, (r, c) => {
				Debug(gs, accounts, c, "debug request [10] id " + r.Id + " " + Rest(r.Fields));
				c.Reply(r);
			});
		}

		private static void Debug(StandInServer gs, Accounts accounts, Connection c, string text)
		{
			gs.Log(text);
			Account a = c.State as Account;
			if (a != null) lock (accounts.Lock) a.debugRequests.Add(text);
		}

		private static string Rest(WireReader f)
		{
			List<string> b = new List<string>();
			while (f.Available > 0) b.Add(((byte)f.Byte()).ToString("X2"));
			return "[" + string.Join("-", b) + "]";
		}
	}
}
