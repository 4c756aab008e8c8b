// Stand-in for the game's servers, written for this project: the LunJian arena (module 12). Each request is answered
// with an empty reply and its data comes as a push on service 12 (LunJianServer); the opponents, their teams, the
// scripted result of a challenge and the honour it gives come from accounts.json (school.lunJian).
using System.Collections.Generic;

namespace StandIn
{
	// The school's arena: its rank (index, 0 = first), honour, matches, the daily award and the opponents.
	public class LunJian
	{
		public int index { get; set; }
		public int honor { get; set; }
		public int totalMatch { get; set; }
		public int winMatch { get; set; }
		public int awardHonor { get; set; }
		public bool awardReady { get; set; }
		public int awardRank { get; set; }
		public List<Goods> awardGoods { get; set; } = new List<Goods>();
		public List<Rival> rivals { get; set; } = new List<Rival>();
		public int lastReport { get; set; } // the rival of the last challenge (its battle report)
		public List<ZhengBaTab> zhengBa { get; set; } = new List<ZhengBaTab>(); // the zhengba awards by tab (1 rank, 2 level)
		public int challenges { get; set; } // the challenges left today, of maxChallenges
		public int maxChallenges { get; set; }
	}

	// Another player: rank, level, team (disciple id at loc), and what a fight with him gives (win, honour).
	public class Rival
	{
		public int id { get; set; }
		public string name { get; set; } = "";
		public int index { get; set; }
		public int level { get; set; } = 1;
		public int shenjia { get; set; }
		public bool win { get; set; }
		public int honor { get; set; }
		public List<Fighter> team { get; set; } = new List<Fighter>();
	}

	// A zhengba award: its condition, state (-1 not reached, 0 to claim, 1 claimed), the shares left and its goods.
	public class ZhengBaTab
	{
		public int tab { get; set; }
		public List<ZhengBaAward> awards { get; set; } = new List<ZhengBaAward>();
	}

	public class ZhengBaAward
	{
		public int condition { get; set; }
		public int state { get; set; } = -1;
		public int left { get; set; }
		public List<Goods> goods { get; set; } = new List<Goods>();
	}

	public class Fighter
	{
		public int id { get; set; }
		public int loc { get; set; }
		public int hp { get; set; } = 100;
	}

	public static class LunJianReplies
	{
		const string Claimed = "LunJianAwardClaimed", NoRival = "LunJianNoRival", NoZhengBa = "LunJianZhengBaNotReady", NoChallenges = "DaSheCiShuYongWan";

		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			StandInServer gs = s.GameServer;
			List<int> needExp = GuanQiaReplies.Load().needExp;
			// [12][1] arena info -> empty; ↓12/1 LunJianInfoVO
			gs.Dispatch.Block(12, 1, (r, c) => {
				School sc = (c.State as Account)?.school;
				lock (accounts.Lock) { c.Reply(r); if (sc?.lunJian != null) c.Push(12, Info(sc, needExp)); }
			});
			// [12][4] other opponents -> empty; ↓12/4 byte n x player, byte m x top player
			gs.Dispatch.Block(12, 4, (r, c) => {
				LunJian lj = (c.State as Account)?.school.lunJian;
				lock (accounts.Lock) {
					c.Reply(r);
					if (lj == null) return;
					c.Push(12, Players(new WireWriter().Byte(4), lj.rivals).ToArray());
				}
			});
			// [12][3 int rivalId, int index] challenge (one of the challenges left) -> empty; ↓12/3 BATTLE + awards, ↓12/11 int challenges
			// left, int of; ↓12/10 int honour won, int honour; ↓12/1 the info with the new rank (a win takes the rival's rank if better)
			gs.Dispatch.Block(12, 3, (r, c) => {
				Account a = c.State as Account;
				int id = r.Fields.Int();
				lock (accounts.Lock) {
					LunJian lj = a?.school.lunJian;
					Rival rv = lj?.rivals.Find(x => x.id == id);
					if (rv == null) { c.Fault(r, 500, NoRival); return; }
					if (lj.challenges <= 0) { c.Fault(r, 500, NoChallenges); return; }
					lj.challenges--;
					c.Reply(r);
					WireWriter w = new WireWriter().Byte(3);
					Battle(w, a.school, rv.name, rv.team, rv.win);
					w.Int(0).Bool(false).Int(0).Int(0).Byte(0).Byte(0);
					c.Push(12, w.ToArray());
					c.Push(12, new WireWriter().Byte(11).Int(lj.challenges).Int(lj.maxChallenges).ToArray());
					lj.totalMatch++;
					lj.lastReport = rv.id;
					if (!rv.win) return;
					lj.winMatch++;
					lj.honor += rv.honor;
					if (rv.index < lj.index) { int i = rv.index; rv.index = lj.index; lj.index = i; }
					c.Push(12, new WireWriter().Byte(10).Int(rv.honor).Int(lj.honor).ToArray());
					c.Push(12, Info(a.school, needExp));
				}
			});
			// [12][2 int page] ranking page (10 a page from 1, -1 = the school's own) -> empty; ↓12/2 LunJianPaiMingVO
			gs.Dispatch.Block(12, 2, (r, c) => {
				Account a = c.State as Account;
				int page = r.Fields.Int();
				lock (accounts.Lock) {
					c.Reply(r);
					LunJian lj = a?.school.lunJian;
					if (lj == null) return;
					List<Rival> all = new List<Rival>(lj.rivals);
					all.Add(new Rival { id = a.roleId, name = a.school.campName, index = lj.index, level = a.school.level });
					all.Sort((x, y) => x.index.CompareTo(y.index));
					int pages = (all.Count + 9) / 10;
					if (page < 0) page = lj.index / 10 + 1;
					page = System.Math.Max(1, System.Math.Min(page, pages));
					List<Rival> shown = all.GetRange(page * 10 - 10, System.Math.Min(10, all.Count - page * 10 + 10));
					WireWriter w = new WireWriter().Byte(2).Int(lj.index).Int(page).Int(pages).Byte(shown.Count);
					foreach (Rival p in shown)
						w.Int(p.id).UTF(p.name).Byte(0).Int(p.index).Int(0).Int(p.level).Int(0).Int(0).Int(1).Int(p.id == lj.lastReport ? p.id : -1);
					c.Push(12, w.ToArray());
				}
			});
			// [12][8 int report] battle report -> empty; ↓12/8 bool found, BATTLE (the last challenge against that rival)
			gs.Dispatch.Block(12, 8, (r, c) => {
				Account a = c.State as Account;
				int id = r.Fields.Int();
				lock (accounts.Lock) {
					c.Reply(r);
					Rival rv = a?.school.lunJian?.rivals.Find(x => x.id == id && x.id == a.school.lunJian.lastReport);
					WireWriter w = new WireWriter().Byte(8).Bool(rv != null);
					if (rv != null) Battle(w, a.school, rv.name, rv.team, rv.win);
					c.Push(12, w.ToArray());
				}
			});
			// [12][9] daily award -> empty; ↓12/9 bool still to claim, int rank; the goods pushed ↓16/1; a second claim is refused
			gs.Dispatch.Block(12, 9, (r, c) => {
				Account a = c.State as Account;
				lock (accounts.Lock) {
					LunJian lj = a?.school.lunJian;
					if (lj == null || !lj.awardReady) { c.Fault(r, 500, Claimed); return; }
					lj.awardReady = false;
					c.Reply(r);
					BagReplies.Give(c, a.school, lj.awardGoods);
					c.Push(12, new WireWriter().Byte(9).Bool(false).Int(lj.awardRank).ToArray());
				}
			});
			// [12][6 int rivalId] his team -> empty; ↓12/6 bool found, byte n x HeroPlayerInfoVO (bytesReadForOtherHero)
			gs.Dispatch.Block(12, 6, (r, c) => {
				Account a = c.State as Account;
				int id = r.Fields.Int();
				lock (accounts.Lock) {
					c.Reply(r);
					Rival rv = a?.school.lunJian?.rivals.Find(x => x.id == id);
					WireWriter w = new WireWriter().Byte(6).Bool(rv != null).Byte(rv == null ? 0 : rv.team.Count);
					if (rv != null)
						foreach (Fighter f in rv.team) {
							// long id, int showId; lv, breakLv, exp, needExp, price, zhenqi; qiXue and attributes; byte loc
							w.Long(f.id).Int(f.id).Int(rv.level).Int(0).Long(0).Long(0).Int(0).Int(0).Int(0).Int(f.hp).Int(0).Int(0).Int(0).Int(0);
							for (int i = 0; i < 5; i++) w.Int(0).UTF("");
							w.Byte(f.loc).Byte(0).Byte(0).Byte(0);
							// no skills, equips, jingmai; yuanfen: 4 x (type, none); xiulian: xinQing, chengGongLv, none
							foreach (int t in new[] { 5, 7, 6, 4 }) w.Byte(t).Byte(0);
							w.Int(0).Int(0).Byte(0);
						}
					c.Push(12, w.ToArray());
				}
			});
			// [12][7] zhengba list -> empty; ↓12/7
			gs.Dispatch.Block(12, 7, (r, c) => {
				LunJian lj = (c.State as Account)?.school.lunJian;
				lock (accounts.Lock) { c.Reply(r); if (lj != null) c.Push(12, ZhengBa(lj)); }
			});
			// [12][5 int tab, int condition] claim a zhengba award -> empty, refused unless it is to claim (state 0); its goods
			// pushed ↓16/1, then ↓12/7 the list with it claimed
			gs.Dispatch.Block(12, 5, (r, c) => {
				Account a = c.State as Account;
				int tab = r.Fields.Int(), condition = r.Fields.Int();
				lock (accounts.Lock) {
					LunJian lj = a?.school.lunJian;
					ZhengBaAward aw = lj?.zhengBa.Find(x => x.tab == tab)?.awards.Find(x => x.condition == condition);
					if (aw == null || aw.state != 0) { c.Fault(r, 500, NoZhengBa); return; }
					aw.state = 1;
					aw.left--;
					c.Reply(r);
					foreach (Goods g in aw.goods) {
						List<Goods> goods = a.school.goods;
						Goods have = goods.Find(x => x.id == g.id);
						if (have == null) { have = new Goods { id = g.id }; goods.Add(have); }
						have.num += g.num;
						c.Push(16, new WireWriter().Byte(1).Short(goods.IndexOf(have) + 1).Int(have.id).Short(have.num).ToArray());
					}
					c.Push(12, ZhengBa(lj));
				}
			});
		}

		// ↓12/1 LunJianInfoVO: index, honour, matches, the school's level and exp (weiwang, of the level's needExp in stages.json),
		// honour a win gives, the challenges left and their limit, the award, then the opponents and the top ten
		static byte[] Info(School sc, List<int> needExp)
		{
			LunJian lj = sc.lunJian;
			WireWriter w = new WireWriter().Byte(1).Int(lj.index).Int(lj.honor).Int(lj.totalMatch).Int(lj.winMatch)
				.Int(sc.level).Int((int)sc.weiWang).Int(0).Int(needExp[System.Math.Min(sc.level, needExp.Count) - 1])
				.Int(lj.awardHonor).Int(lj.challenges).Int(lj.maxChallenges).Bool(lj.awardReady).Int(lj.awardRank);
			return Players(w, lj.rivals).ToArray();
		}

		// ↓12/7 byte n x (byte tab, byte k x (int condition, byte state, int left))
		static byte[] ZhengBa(LunJian lj)
		{
			WireWriter w = new WireWriter().Byte(7).Byte(lj.zhengBa.Count);
			foreach (ZhengBaTab t in lj.zhengBa) {
				w.Byte(t.tab).Byte(t.awards.Count);
				foreach (ZhengBaAward aw in t.awards) w.Int(aw.condition).Byte(aw.state).Int(aw.left);
			}
			return w.ToArray();
		}

		// byte n x player (the rivals ranked below ten), byte m x player (the top ten)
		static WireWriter Players(WireWriter w, List<Rival> rivals)
		{
			List<Rival> top = rivals.FindAll(x => x.index < 10), rest = rivals.FindAll(x => x.index >= 10);
			foreach (List<Rival> list in new[] { rest, top }) {
				w.Byte(list.Count);
				foreach (Rival p in list) {
					w.Int(p.id).UTF(p.name).UTF("" + p.team[0].id).Int(p.level).Int(0).Int(0).Int(100).Int(0).Int(0)
						.Int(-1).Long(0).Short(0).Int(p.shenjia).Byte(p.team.Count);
					foreach (Fighter f in p.team) w.Int(f.id).Byte(f.loc);
				}
			}
			return w;
		}

		// The BATTLE block: the school's placed disciples against a team, one turn in which the winner's first fighter
		// strikes each fighter of the other side for all its blood; then bool win, byte star.
		public static void Battle(WireWriter w, School school, string name, List<Fighter> team, bool win)
		{
			List<Disciple> mine = school.disciples.FindAll(d => d.loc > 0);
			w.UTF(school.campName).Byte(mine.Count);
			foreach (Disciple d in mine) w.Int(d.id).UTF("" + d.id).UTF("").Byte(0).Int(d.qiXue).Int(d.qiXue).UTF("").UTF("");
			w.UTF(name).Byte(team.Count);
			foreach (Fighter f in team) w.Int(f.id).UTF("" + f.id).UTF("").Byte(0).Int(f.hp).Int(f.hp).UTF("").UTF("");
			int n = win ? team.Count : mine.Count;
			w.Byte(1).Byte(n);
			for (int i = 0; i < n; i++)
				w.Int(win ? 0 : 100).Bool(false).Int(0).Byte(1).Int(win ? 100 + i : i).Short(0).Int(win ? team[i].hp : mine[i].qiXue).Short(0).Int(0);
			w.Byte(-1).Bool(win).Byte(win ? 3 : 0);
		}
	}
}
