// Stand-in for the game's servers, written for this project: a disciple's cultivation (XiuLian, module 9 cmds 20-23), answered
// from the account's state; the cultivations, their costs and gains, and the items come from accounts.json (xiuLian).
using System.Collections.Generic;

namespace StandIn
{
	// A cultivation of the table: its XiuLianConfigData id, the attribute it raises (ShuXingJianSuoConfigData id) by add,
	// the shengwang it costs.
	public class XiuLianEntry
	{
		public int id { get; set; }
		public int attr { get; set; }
		public int add { get; set; }
		public int shengWang { get; set; }
	}

	// An item used on a disciple: what it raises (9 xinQing, 10 chengGongLv, as ↓9/24 says) and by how much.
	public class XiuLianItem
	{
		public int id { get; set; }
		public int type { get; set; }
		public int add { get; set; }
	}

	// The cultivation's data: the table, the item a cultivation may add (jiXue) and the multiplier it gives (1 without it),
	// the item a refresh uses, the items for the disciple's state.
	public class XiuLianRule
	{
		public List<XiuLianEntry> table { get; set; } = new List<XiuLianEntry>();
		public int jiXue { get; set; }
		public int jiXueMultiple { get; set; } = 1;
		public int refreshItem { get; set; }
		public List<XiuLianItem> items { get; set; } = new List<XiuLianItem>();
	}

	// A disciple's cultivation state (HeroPlayerInfoVO.diziXiuLian): mood, success rate, attributes gained (id, value).
	public class XiuLianState
	{
		public int xinQing { get; set; }
		public int chengGongLv { get; set; }
		public Dictionary<int, int> shuXing { get; set; } = new Dictionary<int, int>();
	}

	public static class XiuLianReplies
	{
		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			StandInServer gs = s.GameServer;
			// [9][21] the table -> byte n x (int id; bool open)
			gs.Dispatch.Block(9, 21, (r, c) => {
				School school = (c.State as Account)?.school;
				if (school == null) { c.Fault(r, 500, "MeiDiZi"); return; }
				lock (accounts.Lock) c.Reply(r, Table(accounts.xiuLian, school, new WireWriter()).ToArray());
			});
			// [9][22 int diziId, long onlyId, int xlId, int itemId] cultivate: the shengwang it costs (pushes ↓13/26 what is left),
			// the item one fewer (↓16/1), the cultivation closed, the disciple's attribute raised by add x multiplier
			// -> bool true; int xlId; int diziId; byte multiplier
			gs.Dispatch.Block(9, 22, (r, c) => {
				School school = (c.State as Account)?.school;
				int diziId = r.Fields.Int();
				r.Fields.Long();
				int xlId = r.Fields.Int(), itemId = r.Fields.Int();
				XiuLianRule rule = accounts.xiuLian;
				lock (accounts.Lock) {
					Disciple dizi = school?.disciples.Find(d => d.id == diziId);
					XiuLianEntry e = rule.table.Find(x => x.id == xlId);
					if (dizi == null || e == null || !Open(rule, school).Contains(xlId)) { c.Fault(r, 500, "MeiDiZi"); return; }
					if (school.shengWang < e.shengWang) { c.Fault(r, 500, "ShengWangBuZu"); return; }
					int multiple = 1;
					if (itemId != 0) {
						if (itemId != rule.jiXue || !BagReplies.Take(c, school, itemId, 1)) { c.Fault(r, 500, BagReplies.NotEnoughGoods); return; }
						multiple = rule.jiXueMultiple;
					}
					school.shengWang -= e.shengWang;
					c.Push(13, new WireWriter().Byte(26).Int(school.shengWang).ToArray());
					school.xiuLianOpen.Remove(xlId);
					dizi.xiuLian.shuXing.TryGetValue(e.attr, out int had);
					dizi.xiuLian.shuXing[e.attr] = had + e.add * multiple;
					c.Reply(r, new WireWriter().Bool(true).Int(xlId).Int(diziId).Byte(multiple).ToArray());
				}
			});
			// [9][23] refresh with the refresh item: one fewer (↓16/1), every cultivation open again (↓9/21 the table) -> bool true
			gs.Dispatch.Block(9, 23, (r, c) => {
				School school = (c.State as Account)?.school;
				XiuLianRule rule = accounts.xiuLian;
				lock (accounts.Lock) {
					if (school == null || !BagReplies.Take(c, school, rule.refreshItem, 1)) { c.Fault(r, 500, BagReplies.NotEnoughGoods); return; }
					school.xiuLianOpen = rule.table.ConvertAll(x => x.id);
					c.Push(9, Table(rule, school, new WireWriter().Byte(21)).ToArray());
					c.Reply(r, new WireWriter().Bool(true).ToArray());
				}
			});
			// [9][20 int diziId, long onlyId, int itemId] an item on a disciple: one fewer (↓16/1), its mood or success rate raised
			// (↓9/24 long onlyId; int diziId; byte type; int value) -> bool true
			gs.Dispatch.Block(9, 20, (r, c) => {
				School school = (c.State as Account)?.school;
				int diziId = r.Fields.Int();
				long onlyId = r.Fields.Long();
				int itemId = r.Fields.Int();
				lock (accounts.Lock) {
					Disciple dizi = school?.disciples.Find(d => d.id == diziId);
					XiuLianItem item = accounts.xiuLian.items.Find(x => x.id == itemId);
					if (dizi == null || item == null || !BagReplies.Take(c, school, itemId, 1)) { c.Fault(r, 500, BagReplies.NotEnoughGoods); return; }
					int value = item.type == 9 ? dizi.xiuLian.xinQing += item.add : dizi.xiuLian.chengGongLv += item.add;
					c.Push(9, new WireWriter().Byte(24).Long(onlyId).Int(diziId).Byte(item.type).Int(value).ToArray());
					c.Reply(r, new WireWriter().Bool(true).ToArray());
				}
			});
		}

		// The open cultivations: all of the table until the school has used one
		static List<int> Open(XiuLianRule rule, School school)
		{
			if (school.xiuLianOpen == null) school.xiuLianOpen = rule.table.ConvertAll(x => x.id);
			return school.xiuLianOpen;
		}

		static WireWriter Table(XiuLianRule rule, School school, WireWriter w)
		{
			w.Byte(rule.table.Count);
			foreach (XiuLianEntry e in rule.table) w.Int(e.id).Bool(Open(rule, school).Contains(e.id));
			return w;
		}

		// One of the goods fewer, pushed as ↓16/1 (short loc; int id; short num); false when the school has none
		// HeroPlayerInfoVO.bytesRead's xiulian part: int xinQing; int chengGongLv; byte n x (short attr id; UTF value)
		public static void Write(WireWriter w, Disciple d)
		{
			w.Int(d.xiuLian.xinQing).Int(d.xiuLian.chengGongLv).Byte(d.xiuLian.shuXing.Count);
			foreach (KeyValuePair<int, int> kv in d.xiuLian.shuXing) w.Short(kv.Key).UTF(kv.Value.ToString());
		}
	}
}
