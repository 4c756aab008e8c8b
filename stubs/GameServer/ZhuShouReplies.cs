// Stand-in for the game's servers, written for this project: the assistant's claims (module 36), from the school's
// achievements and daily tasks in accounts.json (school.chengJiu, school.meiRi) and the rewards written there.
namespace StandIn
{
	// An achievement or a daily task: its progress, whether its reward is taken, what claiming it gives.
	public class ZhuShouTask
	{
		public int id { get; set; }
		public int rate { get; set; }
		public bool got { get; set; }
		public long money { get; set; }
		public long yuanBao { get; set; }
	}

	public static class ZhuShouReplies
	{
		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			// [36][1 int id] claim an achievement or daily task -> int id; bool taken (false: already taken or unknown);
			// the reward as pushes [13][9] money, [13][8] yuanbao; the assistant's badge (1001 or 1002, MainUICtroler sums them) one fewer, ↓28/20
			s.GameServer.Dispatch.Block(36, 1, (r, c) => {
				School sc = (c.State as Account)?.school;
				if (sc == null) { c.Fault(r, 500, "MeiDiZi"); return; }
				int id = r.Fields.Int();
				lock (accounts.Lock) {
					ZhuShouTask t = sc.chengJiu.Find(x => x.id == id) ?? sc.meiRi.Find(x => x.id == id);
					bool ok = t != null && !t.got;
					if (ok) {
						t.got = true;
						MuBiaoReplies.Reward(c, sc, t.money, t.yuanBao);
						Badge b = sc.badges.Find(x => (x.id == 1001 || x.id == 1002) && x.num > 0);
						if (b != null) { b.num--; ChatReplies.Badges(c, sc); }
					}
					c.Reply(r, new WireWriter().Int(id).Bool(ok).ToArray());
				}
			});
		}

		// SchoolInfoVO: chengjiu byte n x ChengJiuInfoVO (int id; int rate; bool taken); meiri byte n x MeiRiRenWuInfoVO (int id; int rate; byte state, 3 = taken)
		public static void Write(WireWriter w, School s)
		{
			w.Byte(s.chengJiu.Count);
			foreach (ZhuShouTask t in s.chengJiu) w.Int(t.id).Int(t.rate).Bool(t.got);
			w.Byte(s.meiRi.Count);
			foreach (ZhuShouTask t in s.meiRi) w.Int(t.id).Int(t.rate).Byte(t.got ? 3 : 0);
		}
	}
}
