// Stand-in for the game's servers, written for this project: the line-up, the formations and the partner slots.
namespace StandIn
{
	public static class ZhenFaReplies
	{
		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			StandInServer gs = s.GameServer;
			// [9/3 byte loc, int diziId] -> empty; the disciple takes the slot (its occupant takes the disciple's old place),
			// then ↓13/22 (long, int diziId, byte loc) each disciple moved, ↓9/10 int the line-up's shenjia and ↓9/3 byte n, n x (int diziId, byte loc)
			gs.Dispatch.Block(9, 3, (r, c) => {
				School sc = SchoolOf(c);
				int loc = r.Fields.Byte(), diziId = r.Fields.Int();
				lock (accounts.Lock) {
					Disciple d = sc == null ? null : sc.disciples.Find(x => x.id == diziId);
					if (d == null) { c.Fault(r, 500, LoginReplies.LoginFailed); return; }
					Disciple there = sc.disciples.Find(x => x.loc == loc && x != d);
					if (there != null) there.loc = d.loc;
					d.loc = loc;
					c.Reply(r);
					foreach (Disciple x in new[] { d, there }) if (x != null) c.Push(13, new WireWriter().Byte(22).Long(x.id).Int(x.id).Byte(x.loc).ToArray());
					c.Push(9, new WireWriter().Byte(10).Int(SchoolWriter.ShenJia(sc)).ToArray());
					WireWriter w = new WireWriter().Byte(3);
					w.Byte(sc.disciples.FindAll(x => x.loc > 0).Count);
					foreach (Disciple x in sc.disciples) if (x.loc > 0) w.Int(x.id).Byte(x.loc);
					c.Push(9, w.ToArray());
				}
			});
			// [15/2 int orderId, long zhenFaId] -> empty, then ↓15/4 long the formation in use
			gs.Dispatch.Block(15, 2, (r, c) => {
				School sc = SchoolOf(c);
				r.Fields.Int();
				long id = r.Fields.Long();
				lock (accounts.Lock) {
					if (sc == null || sc.zhenfa.Find(z => z.id == id) == null) { c.Fault(r, 500, LoginReplies.LoginFailed); return; }
					sc.nowZhenFaId = id;
					c.Reply(r);
					c.Push(15, new WireWriter().Byte(4).Long(id).ToArray());
				}
			});
			// [15/1 int orderId, long zhenFaId, byte n, n x (int orderId, long zhenFaId) eaten] -> ↓13/9 the silver left after the cost the
			// level page shows, ↓15/3 (int orderId, long zhenFaId, short lv), ↓15/2 byte n, n x (int, long) the eaten ones removed, then byte 1
			// (levelled up): the page redraws at the reply
			gs.Dispatch.Block(15, 1, (r, c) => {
				School sc = SchoolOf(c);
				r.Fields.Int();
				long id = r.Fields.Long();
				int n = r.Fields.Byte();
				lock (accounts.Lock) {
					ZhenFa z = sc == null ? null : sc.zhenfa.Find(x => x.id == id);
					if (z == null) { c.Fault(r, 500, LoginReplies.LoginFailed); return; }
					long cost = WuXueReplies.LevelMoney("ZhenFaConfigData", z.orderId, z.lv);
					if (sc.money < cost) { c.Fault(r, 500, EquipReplies.NoMoney); return; }
					MuBiaoReplies.Reward(c, sc, -cost, 0);
					WireWriter removed = new WireWriter().Byte(2).Byte(n);
					for (int i = 0; i < n; i++) {
						int order = r.Fields.Int();
						long eaten = r.Fields.Long();
						sc.zhenfa.RemoveAll(x => x.id == eaten && x.id != id);
						removed.Int(order).Long(eaten);
					}
					z.lv++;
					c.Push(15, new WireWriter().Byte(3).Int(z.orderId).Long(z.id).Short(z.lv).ToArray());
					c.Push(15, removed.ToArray());
					c.Reply(r, new WireWriter().Byte(1).ToArray());
				}
			});
			// [9/30] -> the partner slots (xiaohuobanVO)
			gs.Dispatch.Block(9, 30, (r, c) => {
				School sc = SchoolOf(c);
				lock (accounts.Lock) {
					if (sc == null) { c.Fault(r, 500, LoginReplies.LoginFailed); return; }
					c.Reply(r, Partners(new WireWriter(), sc).ToArray());
				}
			});
			// [9/31 byte loc, int diziId, long diziOnlyId] -> the partner slots, the disciple in the open slot; a locked slot is refused
			gs.Dispatch.Block(9, 31, (r, c) => {
				School sc = SchoolOf(c);
				int loc = r.Fields.Byte(), diziId = r.Fields.Int();
				lock (accounts.Lock) {
					Partner p = sc == null ? null : sc.partners.Find(x => x.loc == loc);
					if (p == null || !p.open) { c.Fault(r, 500, XiaoHuoBanLocked); return; }
					p.diziId = diziId;
					c.Reply(r, Partners(new WireWriter(), sc).ToArray());
				}
			});
			// [9/32 int loc, int itemId] -> bool; on true the partner slots: one item used (↓16/1 first), the slot takes its next row
			gs.Dispatch.Block(9, 32, (r, c) => {
				School sc = SchoolOf(c);
				int loc = r.Fields.Int(), itemId = r.Fields.Int();
				lock (accounts.Lock) {
					Partner p = sc == null ? null : sc.partners.Find(x => x.loc == loc);
					// ↓16/1 the item's bag entry (GoodsVO: short loc, int id, short num)
					if (p == null || !p.open || p.next.Count == 0 || !BagReplies.Take(c, sc, itemId, 1)) { c.Reply(r, new WireWriter().Bool(false).ToArray()); return; }
					p.configId = p.next[0];
					p.next.RemoveAt(0);
					p.next.Add(p.configId);
					c.Reply(r, Partners(new WireWriter().Bool(true), sc).ToArray());
				}
			});
		}

		// A text id of LanguageConfigData: the partner slot is locked.
		public const string XiaoHuoBanLocked = "XiaoHuoBanLocked";

		// xiaohuobanVO: byte n, n x (bool open, byte loc[, int diziId, int configId, int add])
		private static WireWriter Partners(WireWriter w, School sc)
		{
			w.Byte(sc.partners.Count);
			foreach (Partner p in sc.partners) {
				w.Bool(p.open).Byte(p.loc);
				if (p.open) w.Int(p.diziId).Int(p.configId).Int(p.add);
			}
			return w;
		}

		private static School SchoolOf(Connection c)
		{
			Account a = c.State as Account;
			return a == null ? null : a.school;
		}
	}
}
