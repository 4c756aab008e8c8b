// Stand-in for the game's servers, written for this project: the goals (module 40) and the opening gift (module 43), from
// the school's entries in accounts.json (school.muBiao, school.kaifulibao) and the rewards written there.
using System.Collections.Generic;

namespace StandIn
{
	// A goal (damubiao): reached, open, its reward taken; its small goals; what claiming it gives.
	public class MuBiao
	{
		public int id { get; set; }
		public bool done { get; set; }
		public bool open { get; set; }
		public bool got { get; set; }
		public List<SmallGoal> small { get; set; } = new List<SmallGoal>();
		public long money { get; set; }
		public long yuanBao { get; set; }
	}

	public class SmallGoal
	{
		public int id { get; set; }
		public bool done { get; set; }
	}

	// An opening gift of one date: state 0 not yet, 1 taken, 2 can be taken (KaifulibaoVo.LibaoState); the goods it holds.
	public class OpeningGift
	{
		public int date { get; set; }
		public int state { get; set; }
		public List<Goods> items { get; set; } = new List<Goods>();
	}

	public static class MuBiaoReplies
	{
		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			// [40][1] the goals -> int n x (int id; bool done; bool open; bool got; int m x (int id; bool done))
			s.GameServer.Dispatch.Block(40, 1, (r, c) => {
				School sc = (c.State as Account)?.school;
				if (sc == null) { c.Fault(r, 500, "MeiDiZi"); return; }
				lock (accounts.Lock) {
					WireWriter w = new WireWriter().Int(sc.muBiao.Count);
					foreach (MuBiao m in sc.muBiao) {
						w.Int(m.id).Bool(m.done).Bool(m.open).Bool(m.got).Int(m.small.Count);
						foreach (SmallGoal g in m.small) w.Int(g.id).Bool(g.done);
					}
					c.Reply(r, w.ToArray());
				}
			});
			// [40][2 int id] claim a reached goal -> int id; bool taken (false: not reached or already taken); the reward as pushes [13][9] money, [13][8] yuanbao
			s.GameServer.Dispatch.Block(40, 2, (r, c) => {
				School sc = (c.State as Account)?.school;
				if (sc == null) { c.Fault(r, 500, "MeiDiZi"); return; }
				int id = r.Fields.Int();
				lock (accounts.Lock) {
					MuBiao m = sc.muBiao.Find(x => x.id == id);
					bool ok = m != null && m.done && !m.got;
					if (ok) {
						m.got = true;
						Reward(c, sc, m.money, m.yuanBao);
					}
					c.Reply(r, new WireWriter().Int(id).Bool(ok).ToArray());
				}
			});
			// [43][1] the opening gifts -> byte n x (int date; byte state; byte k x (int goodsId; int num))
			s.GameServer.Dispatch.Block(43, 1, (r, c) => {
				School sc = (c.State as Account)?.school;
				if (sc == null) { c.Fault(r, 500, "MeiDiZi"); return; }
				lock (accounts.Lock) {
					WireWriter w = new WireWriter().Byte(sc.kaifulibao.Count);
					foreach (OpeningGift g in sc.kaifulibao) {
						w.Int(g.date).Byte(g.state).Byte(g.items.Count);
						foreach (Goods i in g.items) w.Int(i.id).Int(i.num);
					}
					c.Reply(r, w.ToArray());
				}
			});
			// [43][2 int date] take the gift of that date -> int date; bool taken; its goods go into the bag (pushes [16][1])
			s.GameServer.Dispatch.Block(43, 2, (r, c) => {
				School sc = (c.State as Account)?.school;
				if (sc == null) { c.Fault(r, 500, "MeiDiZi"); return; }
				int date = r.Fields.Int();
				lock (accounts.Lock) {
					OpeningGift g = sc.kaifulibao.Find(x => x.date == date);
					bool ok = g != null && g.state == 2;
					if (ok) {
						g.state = 1;
						BagReplies.Give(c, sc, g.items);
					}
					c.Reply(r, new WireWriter().Int(date).Bool(ok).ToArray());
				}
			});
		}

		// A reward of money and yuanbao, sent as the role pushes [13][9] long money and [13][8] long yuanbao.
		public static void Reward(Connection c, School sc, long money, long yuanBao)
		{
			if (money != 0) {
				sc.money += money;
				c.Push(13, new WireWriter().Byte(9).Long(sc.money).ToArray());
			}
			if (yuanBao != 0) {
				sc.yuanBao += yuanBao;
				c.Push(13, new WireWriter().Byte(8).Long(sc.yuanBao).ToArray());
			}
		}
	}
}
