// Stand-in for the game's servers, written for this project: the disciples' requests (tupo, hunpo zhaomu, chuangong, jingmai)
// answered from the account's state; the costs and thresholds come from accounts.json (diziRules, jingMai).
using System.Collections.Generic;

namespace StandIn
{
	// A disciple's soul stones (hunpo) held by the school.
	public class HunPo
	{
		public int id { get; set; }
		public int num { get; set; }
	}

	// A meridian point of a disciple (JingMaiInfoVO): loc 0..7, the xuewei id, its level and exp.
	public class JingMai
	{
		public int loc { get; set; }
		public int id { get; set; }
		public int lv { get; set; } = 1;
		public int exp { get; set; }
	}

	// What a disciple costs in soul stones: to recruit, and to break through (tuPoHunPo + breakLv x tuPoHunPoAdd).
	public class DiZiRule
	{
		public int id { get; set; }
		public int zhaoMuHunPo { get; set; }
		public int tuPoHunPo { get; set; }
		public int tuPoHunPoAdd { get; set; }
	}

	// The meridians: exp to go from level n to n + 1 of a xuewei is levelExp[xuewei id][n - 1]; what a soul stone and an eaten disciple give;
	// the item a reset uses and the xuewei ids a reset goes through.
	public class JingMaiRule
	{
		public Dictionary<int, List<int>> levelExp { get; set; } = new Dictionary<int, List<int>>();
		public int hunPoExp { get; set; }
		public int diZiExp { get; set; }
		public int resetItem { get; set; }
		public List<int> xueWeiIds { get; set; } = new List<int>();
	}

	public static class DiZiReplies
	{
		// text ids of 005_Game/Resources/config/LanguageConfigData.txt
		const string TooFew = "HunPoShuLiangBuZong", NoItem = "DaoJuShuLiangBuZong", NoDiZi = "MeiDiZi";

		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			StandInServer gs = s.GameServer;
			// [9][4 int diziId] hunpo zhaomu -> int diziId; pushes ↓13/18 the soul stones left, ↓13/17 the new disciple
			gs.Dispatch.Block(9, 4, (r, c) => {
				School school = (c.State as Account)?.school;
				int id = r.Fields.Int();
				lock (accounts.Lock) {
					HunPo hp = school?.hunpo.Find(h => h.id == id);
					DiZiRule rule = accounts.diziRules.Find(d => d.id == id);
					if (hp == null || rule == null || hp.num < rule.zhaoMuHunPo) { c.Fault(r, 500, TooFew); return; }
					if (school.disciples.Exists(d => d.id == id)) { c.Fault(r, 500, NoDiZi); return; }
					Disciple dizi = Accounts.Copy(accounts.newDisciple);
					dizi.id = id;
					dizi.loc = 0;
					school.disciples.Add(dizi);
					UseHunPo(c, school, hp, rule.zhaoMuHunPo);
					WireWriter add = new WireWriter().Byte(17).Byte(1);
					SchoolWriter.Disciple(add, school, dizi);
					c.Push(13, add.ToArray());
					c.Reply(r, new WireWriter().Int(id).ToArray());
				}
			});
			// [9][5 int diziId] tupo -> int diziId; int breakLv; pushes ↓13/18 the soul stones left first
			gs.Dispatch.Block(9, 5, (r, c) => {
				School school = (c.State as Account)?.school;
				int id = r.Fields.Int();
				lock (accounts.Lock) {
					Disciple dizi = school?.disciples.Find(d => d.id == id);
					HunPo hp = school?.hunpo.Find(h => h.id == id);
					DiZiRule rule = accounts.diziRules.Find(d => d.id == id);
					if (dizi == null || rule == null) { c.Fault(r, 500, NoDiZi); return; }
					int need = rule.tuPoHunPo + dizi.breakLv * rule.tuPoHunPoAdd;
					if (hp == null || hp.num < need) { c.Fault(r, 500, TooFew); return; }
					dizi.breakLv++;
					UseHunPo(c, school, hp, need);
					c.Reply(r, new WireWriter().Int(id).Int(dizi.breakLv).ToArray());
				}
			});
			// [9][1 long toUid, int toId, long fromUid, int fromId, int itemId] chuangong: the exp moves to the first, the second leaves;
			// pushes ↓13/10 the new exp, ↓13/24 the one that left; -> int goods loc; int goods id; int num left (the item, one fewer)
			gs.Dispatch.Block(9, 1, (r, c) => {
				School school = (c.State as Account)?.school;
				r.Fields.Long();
				int toId = r.Fields.Int();
				r.Fields.Long();
				int fromId = r.Fields.Int(), itemId = r.Fields.Int();
				lock (accounts.Lock) {
					Disciple to = school?.disciples.Find(d => d.id == toId), from = school?.disciples.Find(d => d.id == fromId);
					if (to == null || from == null || to == from) { c.Fault(r, 500, NoDiZi); return; }
					int loc = school.goods.FindIndex(g => g.id == itemId);
					if (itemId > 0 && (loc < 0 || school.goods[loc].num <= 0)) { c.Fault(r, 500, NoItem); return; }
					to.exp += from.exp;
					school.disciples.Remove(from);
					c.Push(13, new WireWriter().Byte(10).Long(to.id).Int(to.id).Long(to.exp).ToArray());
					c.Push(13, new WireWriter().Byte(24).Short(1).Long(from.id).Int(from.id).ToArray());
					WireWriter w = new WireWriter();
					if (loc < 0) w.Int(0).Int(0).Int(0);
					else w.Int(loc + 1).Int(itemId).Int(--school.goods[loc].num);
					c.Reply(r, w.ToArray());
				}
			});
			// [24][1 long uid, int diziId, byte loc, byte n x (long, int diziId eaten), byte m x (int hunpoId, int num)] jingmai shengji:
			// the exp they give is added and the level raised by the file's thresholds; pushes ↓13/18 and ↓13/17 (2: removed) for what was used;
			// -> int diziId; byte loc; int xuewei id; short lv; int exp
			gs.Dispatch.Block(24, 1, (r, c) => {
				School school = (c.State as Account)?.school;
				r.Fields.Long();
				int id = r.Fields.Int(), loc = r.Fields.Byte();
				List<int> eaten = new List<int>();
				for (int n = r.Fields.Byte(); n > 0; n--) { r.Fields.Long(); eaten.Add(r.Fields.Int()); }
				List<HunPo> used = new List<HunPo>();
				for (int m = r.Fields.Byte(); m > 0; m--) used.Add(new HunPo { id = r.Fields.Int(), num = r.Fields.Int() });
				lock (accounts.Lock) {
					JingMaiRule rule = accounts.jingMai;
					Disciple dizi = school?.disciples.Find(d => d.id == id);
					JingMai jm = dizi?.jingmai.Find(j => j.loc == loc);
					if (jm == null) { c.Fault(r, 500, NoDiZi); return; }
					foreach (HunPo u in used) {
						HunPo hp = school.hunpo.Find(h => h.id == u.id);
						if (hp == null || hp.num < u.num) { c.Fault(r, 500, TooFew); return; }
					}
					foreach (int e in eaten)
						if (e == id || !school.disciples.Exists(d => d.id == e)) { c.Fault(r, 500, NoDiZi); return; }
					foreach (HunPo u in used) {
						UseHunPo(c, school, school.hunpo.Find(h => h.id == u.id), u.num);
						jm.exp += u.num * rule.hunPoExp;
					}
					foreach (int e in eaten) {
						school.disciples.RemoveAll(d => d.id == e);
						c.Push(13, new WireWriter().Byte(17).Byte(2).Int(e).ToArray());
						jm.exp += rule.diZiExp;
					}
					List<int> need = rule.levelExp[jm.id];
					while (jm.lv <= need.Count && jm.exp >= need[jm.lv - 1]) jm.exp -= need[jm.lv++ - 1];
					c.Reply(r, JingMaiReply(dizi, jm));
				}
			});
			// [24][2 long uid, int diziId, byte loc] jingmai chongzhi: one reset item used (↓16/1), the point becomes the next xuewei
			// of the file's list at level 1; -> as [24][1]
			gs.Dispatch.Block(24, 2, (r, c) => {
				School school = (c.State as Account)?.school;
				r.Fields.Long();
				int id = r.Fields.Int(), loc = r.Fields.Byte();
				lock (accounts.Lock) {
					JingMaiRule rule = accounts.jingMai;
					JingMai jm = school?.disciples.Find(d => d.id == id)?.jingmai.Find(j => j.loc == loc);
					if (jm == null) { c.Fault(r, 500, NoDiZi); return; }
					// ↓16/1: GoodsVO (short loc; int id; short num)
					if (!BagReplies.Take(c, school, rule.resetItem, 1)) { c.Fault(r, 500, NoItem); return; }
					jm.id = rule.xueWeiIds[(rule.xueWeiIds.IndexOf(jm.id) + 1) % rule.xueWeiIds.Count];
					jm.lv = 1;
					jm.exp = 0;
					c.Reply(r, JingMaiReply(school.disciples.Find(d => d.id == id), jm));
				}
			});
		}

		static byte[] JingMaiReply(Disciple dizi, JingMai jm)
		{
			return new WireWriter().Int(dizi.id).Byte(jm.loc).Int(jm.id).Short(jm.lv).Int(jm.exp).ToArray();
		}

		// Soul stones used: ↓13/18 byte n x (int id; int num left), none left removes them.
		static void UseHunPo(Connection c, School school, HunPo hp, int num)
		{
			hp.num -= num;
			if (hp.num <= 0) school.hunpo.Remove(hp);
			c.Push(13, new WireWriter().Byte(18).Byte(1).Int(hp.id).Int(System.Math.Max(hp.num, 0)).ToArray());
		}
	}
}
