// Stand-in for the game's servers, written for this project: the equipment requests on the game server.
using System.Collections.Generic;

namespace StandIn
{
	public static class EquipReplies
	{
		// Text ids of 005_Game/Resources/config/LanguageConfigData.txt.
		public const string NoMoney = "error_money_not_enough";
		public const string NoSuch = "BuDongNiDeYiSi";

		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			// [9/8] equip, [9/9] unload: [long diziOnlyId][int diziId][long equipOnlyId][int equipId]
			// -> ChangeZhuangBeiResponse / EquipUnloadResponse: long diziOnlyId; int diziId; byte n, n x (int id; long onlyId) the disciple wears
			s.GameServer.Dispatch.Block(9, 8, (r, c) => Wear(r, c, accounts, true));
			s.GameServer.Dispatch.Block(9, 9, (r, c) => Wear(r, c, accounts, false));
			// [23/2] sell: [int equipId][long onlyId] -> empty; pays what the dialog shows (EquipConfigData shenJia at its level x 10); pushes [23][2][int id][long onlyId] (EquipBagServer) and [13][9][long money] (RoleServer)
			s.GameServer.Dispatch.Block(23, 2, (r, c) => {
				r.Fields.Int();
				long onlyId = r.Fields.Long();
				lock (accounts.Lock) {
					School sc = SchoolOf(c);
					Equip e = Find(sc, onlyId);
					if (e == null) { c.Fault(r, 500, NoSuch); return; }
					sc.equips.Remove(e);
					sc.money += WuXueReplies.LevelMoney("EquipConfigData", e.id, e.lv - 1) * 10;
					c.Reply(r);
					c.Push(23, new WireWriter().Byte(2).Int(e.id).Long(e.onlyId).ToArray());
					c.Push(13, new WireWriter().Byte(9).Long(sc.money).ToArray());
				}
			});
			// [23/3] level up: [int equipId][long onlyId] -> empty, or the fault when the money is short; pushes [13][9][long money] and [23][3][EquipVO2]
			s.GameServer.Dispatch.Block(23, 3, (r, c) => {
				r.Fields.Int();
				long onlyId = r.Fields.Long();
				lock (accounts.Lock) {
					School sc = SchoolOf(c);
					Equip e = Find(sc, onlyId);
					if (e == null) { c.Fault(r, 500, NoSuch); return; }
					if (sc.money < e.money) { c.Fault(r, 500, NoMoney); return; }
					sc.money -= e.money;
					e.lv++;
					// the next level's attributes are now its own; the next level's grow by chengzhang
					e.basic = e.next;
					e.next = e.basic.ConvertAll(x => x.Split(':')[0] + ":" + (int.Parse(x.Split(':')[1]) + int.Parse(e.chengzhang)));
					c.Reply(r);
					c.Push(13, new WireWriter().Byte(9).Long(sc.money).ToArray());
					WireWriter w = new WireWriter().Byte(3);
					Equip(w, sc, e);
					c.Push(23, w.ToArray());
				}
			});
			// [23/4] rebuild the attributes: [long onlyId] -> EquipVO2 with the file's next attributes (append and rebuild change places)
			s.GameServer.Dispatch.Block(23, 4, (r, c) => {
				long onlyId = r.Fields.Long();
				lock (accounts.Lock) {
					School sc = SchoolOf(c);
					Equip e = Find(sc, onlyId);
					if (e == null) { c.Fault(r, 500, NoSuch); return; }
					System.Collections.Generic.List<string> old = e.append;
					e.append = e.rebuild;
					e.rebuild = old;
					WireWriter w = new WireWriter();
					Equip(w, sc, e);
					c.Reply(r, w.ToArray());
				}
			});
			// [23/6] forge: [int equipId][long onlyId] -> empty; pushes [23][1][EquipVO2] the item the file says it forges (forge: an equipment id)
			s.GameServer.Dispatch.Block(23, 6, (r, c) => {
				r.Fields.Int();
				long onlyId = r.Fields.Long();
				lock (accounts.Lock) {
					School sc = SchoolOf(c);
					Equip e = Find(sc, onlyId);
					if (e == null || e.forge == null) { c.Fault(r, 500, NoSuch); return; }
					Equip made = e.forge;
					e.forge = null;
					c.Reply(r);
					Add(c, sc, made);
				}
			});
		}

		private static School SchoolOf(Connection c)
		{
			Account a = c.State as Account;
			return a == null ? null : a.school;
		}

		private static Equip Find(School s, long onlyId)
		{
			return s == null ? null : s.equips.Find(e => e.onlyId == onlyId);
		}

		// A new item for the school, with the next own id, pushed [23][1][EquipVO2]
		public static Equip Add(Connection c, School sc, Equip made)
		{
			long next = 1;
			foreach (Equip o in sc.equips) next = System.Math.Max(next, o.onlyId + 1);
			made.onlyId = next;
			sc.equips.Add(made);
			WireWriter w = new WireWriter().Byte(1);
			Equip(w, sc, made);
			c.Push(23, w.ToArray());
			return made;
		}

		// Equipping puts the item on the disciple in place of the one it wears in the same slot; unloading takes it off.
		private static void Wear(Request r, Connection c, Accounts accounts, bool on)
		{
			long diziOnlyId = r.Fields.Long();
			int diziId = r.Fields.Int();
			long onlyId = r.Fields.Long();
			lock (accounts.Lock) {
				School sc = SchoolOf(c);
				Equip e = Find(sc, onlyId);
				Disciple d = sc == null ? null : sc.disciples.Find(x => x.id == diziId);
				if (e == null || d == null) { c.Fault(r, 500, NoSuch); return; }
				List<Equip> changed = new List<Equip> { e };
				if (on) {
					foreach (Equip o in sc.equips) if (o.dizi == diziId && o.slot == e.slot) { o.dizi = 0; changed.Add(o); }
					e.dizi = diziId;
				}
				else e.dizi = 0;
				// ↓9/8 (ZhenFaServer): short n x (long onlyId; int id; UTF name of the disciple wearing it)
				WireWriter names = new WireWriter().Byte(8).Short(changed.Count);
				foreach (Equip o in changed) names.Long(o.onlyId).Int(o.id).UTF(o.dizi == 0 ? "" : d.name);
				c.Push(9, names.ToArray());
				WireWriter w = new WireWriter().Long(diziOnlyId).Int(diziId);
				int n = 0;
				foreach (Equip o in sc.equips) if (o.dizi == diziId) n++;
				w.Byte(n);
				foreach (Equip o in sc.equips) if (o.dizi == diziId) w.Int(o.id).Long(o.onlyId);
				c.Reply(r, w.ToArray());
			}
		}

		// EquipVO2.bytesRead: long onlyId; int id; short lv; byte quality; int chushi; UTF chengzhang; short nextLv; int money;
		// basic, next level's and appended attributes (byte n, n x (UTF type; UTF value)); UTF name of the disciple wearing it
		public static void Equip(WireWriter w, School s, Equip e)
		{
			w.Long(e.onlyId).Int(e.id).Short(e.lv).Byte(e.quality).Int(e.chushi).UTF(e.chengzhang).Short(e.lv + 1).Int(e.money);
			Attrs(w, e.basic);
			Attrs(w, e.next);
			Attrs(w, e.append);
			Disciple d = e.dizi == 0 ? null : s.disciples.Find(x => x.id == e.dizi);
			w.UTF(d == null ? "" : d.name);
		}

		// A disciple's equipment in HeroPlayerInfoVO.bytesRead: byte n, n x (int id; long onlyId; short lv)
		public static void Worn(WireWriter w, School s, Disciple d)
		{
			int n = 0;
			foreach (Equip e in s.equips) if (e.dizi == d.id) n++;
			w.Byte(n);
			foreach (Equip e in s.equips) if (e.dizi == d.id) w.Int(e.id).Long(e.onlyId).Short(e.lv);
		}

		private static void Attrs(WireWriter w, System.Collections.Generic.List<string> list)
		{
			w.Byte(list.Count);
			foreach (string a in list) {
				string[] p = a.Split(':');
				w.UTF(p[0]).UTF(p[1]);
			}
		}
	}
}
