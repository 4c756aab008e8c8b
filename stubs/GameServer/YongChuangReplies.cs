// Stand-in for the game's servers, written for this project: the YongChuang tower (module 26): its floors, fights and ranking, all from accounts.json.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace StandIn
{
	// The school's run up the tower.
	public class Tower
	{
		public int yiChuang { get; set; }
		public int maxChuang { get; set; } = 3;
		public int maxYiChuang { get; set; }
		public int maxStar { get; set; }
		public int nowStar { get; set; }
		public int shengYuStar { get; set; }
		public int nowGuanQian { get; set; } = 1;
		public int paiMing { get; set; } = -1;
		public List<TowerAttr> attrs { get; set; } = new List<TowerAttr>();
	}

	// The tower's data: the attributes offered, the five a run holds (ShuXingJianSuoConfigData keys), the floors, the ranking.
	public class TowerData
	{
		public List<TowerAttr> attrs { get; set; } = new List<TowerAttr>();
		public List<string> held { get; set; } = new List<string>();
		public List<Floor> floors { get; set; } = new List<Floor>();
		public List<Ranked> ranking { get; set; } = new List<Ranked>();
	}

	// An attribute: its name and value; offered, the stars its pick costs.
	public class TowerAttr
	{
		public string name { get; set; }
		public string data { get; set; }
		public int star { get; set; }
	}

	// A floor: three guards to choose from.
	public class Floor
	{
		public List<Guard> guards { get; set; } = new List<Guard>();
	}

	// A guard and the scripted fight against it: each hit is one turn (src/tgt: 0.. the school's line-up, 100.. the guard).
	public class Guard
	{
		public int id { get; set; }
		public int diZiId { get; set; }
		public string name { get; set; } = "";
		public int hp { get; set; }
		public List<Hit> hits { get; set; } = new List<Hit>();
		public bool win { get; set; }
		public int star { get; set; }
		public int money { get; set; }
	}

	public class Hit
	{
		public int src { get; set; }
		public int tgt { get; set; }
		public int dmg { get; set; }
	}

	public class Ranked
	{
		public int id { get; set; }
		public string name { get; set; } = "";
		public int lv { get; set; }
		public int vip { get; set; }
		public int maxLevel { get; set; }
		public int maxStar { get; set; }
		public List<Disciple> team { get; set; } = new List<Disciple>();
	}

	public static class YongChuangReplies
	{
		// YongChuangInfo.bytesReadForBase: byte yiChuang; byte maxChuang; short maxYiChuang; short maxStar; short nowStar; short shengYuStar;
		// short nowGuanQian; byte shengYuGetAward; byte shengYuGetAttr; int paiMing (0 unranked, as the battle result hides it; the ranking's -1)
		public static WireWriter Base(WireWriter w, Tower t)
		{
			return w.Byte(t.yiChuang).Byte(t.maxChuang).Short(t.maxYiChuang).Short(t.maxStar).Short(t.nowStar).Short(t.shengYuStar)
				.Short(t.nowGuanQian).Byte(0).Byte(0).Int(Math.Max(t.paiMing, 0));
		}

		// YongChuangInfo.bytesRead: the base, then the attributes held (byte n, n x (UTF name; UTF data))
		public static void Info(WireWriter w, Tower t)
		{
			Base(w, t).Byte(t.attrs.Count);
			foreach (TowerAttr at in t.attrs) w.UTF(at.name).UTF(at.data);
		}

		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			TowerData data = accounts.yongChuang;
			// [26][1] open -> YongChuangPanelOpenResponse: byte n, n x (byte index; UTF name; UTF data) the attributes offered;
			// byte n, n x (byte index; short id; int diZiId) the guards of the floor
			s.GameServer.Dispatch.Block(26, 1, (r, c) => {
				Account a = c.State as Account;
				if (a == null) { c.Fault(r, 500, LoginReplies.LoginFailed); return; }
				lock (accounts.Lock) {
					WireWriter w = new WireWriter().Byte(data.attrs.Count);
					for (int i = 0; i < data.attrs.Count; i++) w.Byte(i).UTF(data.attrs[i].name).UTF(data.attrs[i].data);
					Floor f = FloorOf(data, a.school.tower);
					w.Byte(f.guards.Count);
					for (int i = 0; i < f.guards.Count; i++) w.Byte(i).Short(f.guards[i].id).Int(f.guards[i].diZiId);
					c.Reply(r, w.ToArray());
				}
			});
			// [26][2] fight a guard: [short id] -> YongChuangAttackResponse: the BATTLE block (the school's line-up against the guard, its hits,
			// its outcome) and byte 0 awards; int yuanBao; byte star; int ewaiMoney. Before it, push [26] 5 the run moved on (YongChuangInfo base)
			// and, on a win, [13] 9 the silver with the guard's money.
			s.GameServer.Dispatch.Block(26, 2, (r, c) => {
				Account a = c.State as Account;
				if (a == null) { c.Fault(r, 500, LoginReplies.LoginFailed); return; }
				int id = r.Fields.Short();
				lock (accounts.Lock) {
					Tower t = a.school.tower;
					Guard g = FloorOf(data, t).guards.Find(x => x.id == id);
					if (g == null) { c.Fault(r, 500, NoGuard); return; }
					WireWriter w = new WireWriter().UTF(a.school.campName);
					List<Disciple> line = a.school.disciples.FindAll(d => d.loc > 0);
					w.Byte(line.Count);
					// StartBattleData.read: int id; UTF showId; UTF name; byte sex; int maxHP; int curHP; UTF attackSound; UTF hitSound
					foreach (Disciple d in line) w.Int(d.id).UTF(d.id.ToString()).UTF("").Byte(0).Int(d.qiXue).Int(d.qiXue).UTF("").UTF("");
					w.UTF(g.name).Byte(1).Int(g.diZiId).UTF(g.diZiId.ToString()).UTF(g.name).Byte(0).Int(g.hp).Int(g.hp).UTF("").UTF("");
					// turns: byte turn; byte 1 action (int src; bool wuxue; int skill; byte 1 effect (int tgt; short type; int dmg; short ctype; int counter))
					for (int i = 0; i < g.hits.Count; i++)
						w.Byte(i + 1).Byte(1).Int(g.hits[i].src).Bool(false).Int(0).Byte(1).Int(g.hits[i].tgt).Short(0).Int(g.hits[i].dmg).Short(0).Int(0);
					w.Byte(-1);
					// bool win; byte starLv; int exp; bool lvUp; int diZiExp; int money; byte 0 disciples; byte 0 awards; int yuanBao; byte star; int ewaiMoney
					int star = g.win ? g.star : 0;
					w.Bool(g.win).Byte(star).Int(0).Bool(false).Int(0).Int(g.money).Byte(0).Byte(0).Int(0).Byte(star).Int(0);
					if (g.win) {
						t.nowGuanQian++;
						t.nowStar += star;
						t.shengYuStar += star;
						t.maxYiChuang = Math.Max(t.maxYiChuang, t.nowGuanQian - 1);
						t.maxStar = Math.Max(t.maxStar, t.nowStar);
						MuBiaoReplies.Reward(c, a.school, g.money, 0);
					} else {
						// the run ends: one of the day's runs used, back to the first floor
						t.yiChuang++;
						t.nowGuanQian = 1;
						t.nowStar = 0;
						t.shengYuStar = 0;
					}
					c.Push(26, Base(new WireWriter().Byte(5), t).ToArray());
					c.Reply(r, w.ToArray());
				}
			});
			// [26][3] pick an attribute: [byte index] -> YongChuangGetAttrResponse (empty); its stars spent, push [26] 4 the five
			// attributes held (byte n, n x (UTF name; UTF data)) with the one picked added to its sum, and [26] 5 the run's stars left.
			s.GameServer.Dispatch.Block(26, 3, (r, c) => {
				Account a = c.State as Account;
				int index = r.Fields.Byte();
				lock (accounts.Lock) {
					Tower t = a?.school.tower;
					if (t == null || index < 0 || index >= data.attrs.Count || t.shengYuStar < data.attrs[index].star) { c.Fault(r, 500, NoGuard); return; }
					TowerAttr pick = data.attrs[index];
					t.shengYuStar -= pick.star;
					if (t.attrs.Count == 0) foreach (string name in data.held) t.attrs.Add(new TowerAttr { name = name, data = "0" });
					TowerAttr sum = t.attrs.Find(x => x.name == pick.name);
					if (sum != null) sum.data = (Number(sum.data) + Number(pick.data)).ToString(CultureInfo.InvariantCulture);
					WireWriter w = new WireWriter().Byte(4).Byte(t.attrs.Count);
					foreach (TowerAttr at in t.attrs) w.UTF(at.name).UTF(at.data);
					c.Push(26, w.ToArray());
					c.Push(26, Base(new WireWriter().Byte(5), t).ToArray());
					c.Reply(r);
				}
			});
			// [26][4] the ranking: [byte tab] -> YongChuangPaiHangGetResponse: byte oldRank; byte rank; byte n, n x YongChuangPaiHangInfo
			// (byte rank; int id; UTF name; short lv; byte vip; short maxLevel; short maxStar)
			s.GameServer.Dispatch.Block(26, 4, (r, c) => {
				Account a = c.State as Account;
				if (a == null) { c.Fault(r, 500, LoginReplies.LoginFailed); return; }
				lock (accounts.Lock) {
					WireWriter w = new WireWriter().Byte(a.school.tower.paiMing).Byte(a.school.tower.paiMing).Byte(data.ranking.Count);
					for (int i = 0; i < data.ranking.Count; i++) {
						Ranked p = data.ranking[i];
						w.Byte(i + 1).Int(p.id).UTF(p.name).Short(p.lv).Byte(p.vip).Short(p.maxLevel).Short(p.maxStar);
					}
					c.Reply(r, w.ToArray());
				}
			});
			// [26][5] a ranked player's team: [int id] -> YongChuangPaiHangShowHeroResponse: byte n, n x HeroPlayerInfoVO (bytesReadForOtherHero)
			s.GameServer.Dispatch.Block(26, 5, (r, c) => {
				int id = r.Fields.Int();
				Ranked p = data.ranking.Find(x => x.id == id);
				if (p == null) { c.Fault(r, 500, NoGuard); return; }
				WireWriter w = new WireWriter().Byte(p.team.Count);
				foreach (Disciple d in p.team) SchoolWriter.Disciple(w, new School(), d);
				c.Reply(r, w.ToArray());
			});
		}

		static decimal Number(string s) { return decimal.Parse(s, CultureInfo.InvariantCulture); }

		// The floor the run stands on (the last one again past the top).
		private static Floor FloorOf(TowerData data, Tower t)
		{
			if (data.floors.Count == 0) return new Floor();
			return data.floors[Math.Min(t.nowGuanQian, data.floors.Count) - 1];
		}

		// A text id of 005_Game/Resources/config/LanguageConfigData.txt
		public const string NoGuard = "YongChuangNoGuard";
	}
}
