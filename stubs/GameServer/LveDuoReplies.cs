// Stand-in for the game's servers, written for this project: plunder (module 35). The school's fragment sets, the players
// holding each piece and the scripted result of an attack on them come from accounts.json (school.lveDuo).
using System.Collections.Generic;

namespace StandIn
{
	// A set of fragments (type 1 equip, 2 zhenfa, 3 skill) of one item: the count of each piece held, and who holds them.
	public class SuiPianSet
	{
		public int type { get; set; } = 1;
		public int id { get; set; }
		public string name { get; set; } = "";
		public Equip equip { get; set; } // type 1: the item combined, a whole equipment record as the school's
		public List<int> counts { get; set; } = new List<int>();
		public List<Rival> holders { get; set; } = new List<Rival>();
		public int made { get; set; } // items combined from it
		public List<Goods> cards { get; set; } = new List<Goods>(); // the cards turned after a won attack: each card's goods
	}

	public static class LveDuoReplies
	{
		const string NoSet = "LveDuoNoSuiPian";
		const string NoCard = "LveDuoNoFanPai";
		const string NoYuanQi = "yuanqibuzu";

		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			StandInServer gs = s.GameServer;
			SuiPianSet won = null; // the set whose attack was won last: one of its cards can be turned
			// [35][1] -> LveDuoInfoVO: int roleId, for types 1..3: short n x (byte type, int id, long removeTime -1,
			// int times it can be combined, byte k, k x int count)
			gs.Dispatch.Block(35, 1, (r, c) => {
				Account a = c.State as Account;
				lock (accounts.Lock) {
					if (a == null) { c.Fault(r, 500, NoSet); return; }
					WireWriter w = new WireWriter().Int(a.roleId);
					for (int type = 1; type <= 3; type++) {
						List<SuiPianSet> sets = a.school.lveDuo.FindAll(x => x.type == type);
						w.Short(sets.Count);
						foreach (SuiPianSet set in sets) {
							int can = int.MaxValue;
							foreach (int n in set.counts) can = System.Math.Min(can, n);
							w.Byte(set.type).Int(set.id).Long(-1).Int(can).Byte(set.counts.Count);
							foreach (int n in set.counts) w.Int(n);
						}
					}
					c.Reply(r, w.ToArray());
				}
			});
			// [35][2 byte type, int id, byte piece] -> LveDuoRolesVO: byte n x (int roleId, UTF name, int level, byte k x int diziId)
			gs.Dispatch.Block(35, 2, (r, c) => {
				SuiPianSet set = Find(c, r.Fields);
				lock (accounts.Lock) {
					if (set == null) { c.Fault(r, 500, NoSet); return; }
					WireWriter w = new WireWriter().Byte(set.holders.Count);
					foreach (Rival h in set.holders) {
						w.Int(h.id).UTF(h.name).Int(h.level).Byte(h.team.Count);
						foreach (Fighter f in h.team) w.Int(f.id);
					}
					c.Reply(r, w.ToArray());
				}
			});
			// [35][3 byte type, int id, byte piece, int roleId] attack -> byte type, int id, byte piece, int roleId (the target), BATTLE,
			// int exp, bool lvUp, int diZiExp, int money, byte 0 disciples, byte 0, and on a win byte n x int the cards' goods;
			// a win adds the piece; the attack takes the data's lveDuoYuanQi, pushed ↓13/20 (BagReplies)
			gs.Dispatch.Block(35, 3, (r, c) => {
				Account a = c.State as Account;
				SuiPianSet set = Find(c, r.Fields);
				lock (accounts.Lock) {
					int piece = r.Fields.Byte(), roleId = r.Fields.Int();
					Rival h = set?.holders.Find(x => x.id == roleId);
					if (h == null || piece < 0 || piece >= set.counts.Count) { c.Fault(r, 500, NoSet); return; }
					School sc = a.school;
					if (sc.yuanQi < accounts.lveDuoYuanQi) { c.Fault(r, 500, NoYuanQi); return; }
					sc.yuanQi -= accounts.lveDuoYuanQi;
					c.Push(13, new WireWriter().Byte(20).Byte(sc.hasYuanQiDanNum).Int(sc.yuanQi).Int(0).Int(sc.allYuanQi).ToArray());
					if (h.win) set.counts[piece]++;
					won = h.win ? set : null;
					WireWriter w = new WireWriter().Byte(set.type).Int(set.id).Byte(piece).Int(h.id);
					LunJianReplies.Battle(w, a.school, h.name, h.team, h.win);
					w.Int(0).Bool(false).Int(0).Int(0).Byte(0).Byte(0);
					if (h.win) {
						w.Byte(set.cards.Count);
						foreach (Goods g in set.cards) w.Int(g.id);
					}
					c.Reply(r, w.ToArray());
				}
			});
			// [35][4 byte type, int id] combine -> bool made; one of each piece is used, an equip made goes to the school's equipment, pushed ↓23/1 EquipVO2
			gs.Dispatch.Block(35, 4, (r, c) => {
				SuiPianSet set = Find(c, r.Fields);
				lock (accounts.Lock) {
					if (set == null) { c.Fault(r, 500, NoSet); return; }
					bool full = set.counts.TrueForAll(n => n > 0);
					if (full) {
						for (int i = 0; i < set.counts.Count; i++) set.counts[i]--;
						set.made++;
						if (set.type == 1) EquipReplies.Add(c, (c.State as Account).school, Accounts.Copy(set.equip));
					}
					c.Reply(r, new WireWriter().Bool(full).ToArray());
				}
			});
			// [35][5 byte card] turn a card after a won attack -> empty; the card's goods go to the bag, pushed ↓16/1
			gs.Dispatch.Block(35, 5, (r, c) => {
				Account a = c.State as Account;
				int card = r.Fields.Byte();
				lock (accounts.Lock) {
					if (a == null || won == null || card < 0 || card >= won.cards.Count) { c.Fault(r, 500, NoCard); return; }
					Goods g = won.cards[card];
					won = null;
					List<Goods> goods = a.school.goods;
					Goods have = goods.Find(x => x.id == g.id);
					if (have == null) { have = new Goods { id = g.id }; goods.Add(have); }
					have.num += g.num;
					c.Reply(r);
					c.Push(16, new WireWriter().Byte(1).Short(goods.IndexOf(have) + 1).Int(have.id).Short(have.num).ToArray());
				}
			});
		}

		// The set a request names first: byte type, int id
		static SuiPianSet Find(Connection c, WireReader f)
		{
			Account a = c.State as Account;
			int type = f.Byte(), id = f.Int();
			return a?.school.lveDuo.Find(x => x.type == type && x.id == id);
		}
	}
}
