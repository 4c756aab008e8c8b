// Stand-in for the game's servers, written for this project: a disciple's martial arts put on and taken off, its yuanfen, the enyuan page's messages on the game server.
namespace StandIn
{
	// An active yuanfen of a disciple: its type (5 disciples, 7 equipment, 6 skills, 4 formation) and DiZiYuanFenConfigData id.
	public class YuanFen
	{
		public int type { get; set; }
		public int id { get; set; }
	}

	// A system message of the enyuan page: its id, text, age in seconds, whether it holds an award (its goods) and whether that was taken.
	public class EnYuanMessage
	{
		public int id { get; set; }
		public string text { get; set; } = "";
		public long time { get; set; }
		public bool award { get; set; }
		public bool got { get; set; }
		public System.Collections.Generic.List<Goods> goods { get; set; } = new System.Collections.Generic.List<Goods>();
	}

	public static class DiZiAboutReplies
	{
		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			// [9/6] wear: [long diziOnlyId][int diziId][byte loc][long skillOnlyId][int skillId]: the skill goes to that place, in place of
			// the one there (and off any other disciple) -> ↓9/6 the wearers of the skills moved, ↓9/7 (long, int diziId, the skills worn) the
			// disciple it was taken from, WuXueZhuangBeiResponse: the disciple's skills
			s.GameServer.Dispatch.Block(9, 6, (r, c) => {
				r.Fields.Long();
				int diziId = r.Fields.Int(), loc = r.Fields.Byte();
				long onlyId = r.Fields.Long();
				lock (accounts.Lock) {
					School sc = (c.State as Account)?.school;
					Disciple d = sc?.disciples.Find(x => x.id == diziId);
					Skill k = sc?.skills.Find(x => x.onlyId == onlyId);
					if (d == null || k == null) { c.Fault(r, 500, EquipReplies.NoSuch); return; }
					System.Collections.Generic.List<Skill> moved = sc.skills.FindAll(o => o.dizi == diziId && o.loc == loc && o != k);
					foreach (Skill o in moved) TakeOff(o);
					Disciple from = sc.disciples.Find(x => x.id == k.dizi && x != d);
					k.dizi = diziId;
					k.loc = loc;
					k.diZi = d.name;
					moved.Add(k);
					Wearers(c, moved);
					if (from != null) c.Push(9, Worn(new WireWriter().Byte(7).Long(from.id).Int(from.id), sc, from).ToArray());
					WireWriter w = new WireWriter();
					Worn(w, sc, d);
					c.Reply(r, w.ToArray());
				}
			});
			// [48/1] the enyuan system messages (send-only) -> push [48][1] byte n, n x EnYuanSystemInfo (int id; UTF text; long time; bool award; bool got)
			s.GameServer.Dispatch.Plain(48, 1, (r, c) => {
				School sc = (c.State as Account)?.school;
				if (sc == null) return;
				lock (accounts.Lock) {
					WireWriter w = new WireWriter().Byte(1).Byte(sc.enyuan.Count);
					foreach (EnYuanMessage m in sc.enyuan) w.Int(m.id).UTF(m.text).Long(m.time).Bool(m.award).Bool(m.got);
					c.Push(48, w.ToArray());
				}
			});
			// [48/4 int id] take a message's award (send-only) -> its goods given (QiYuReplies.AddGoods), push [48][4] bool taken; the message marked taken
			s.GameServer.Dispatch.Plain(48, 4, (r, c) => {
				School sc = (c.State as Account)?.school;
				if (sc == null) return;
				int id = r.Fields.Int();
				lock (accounts.Lock) {
					EnYuanMessage m = sc.enyuan.Find(x => x.id == id);
					bool ok = m != null && m.award && !m.got;
					if (ok) m.got = true;
					if (ok) foreach (Goods g in m.goods) QiYuReplies.AddGoods(c, g.id, g.num);
					c.Push(48, new WireWriter().Byte(4).Bool(ok).ToArray());
				}
			});
			// [9/7] take off: [long diziOnlyId][int diziId][byte loc] -> ↓9/6 its wearer gone, SkillUnloadResponse: the disciple's skills left
			s.GameServer.Dispatch.Block(9, 7, (r, c) => {
				r.Fields.Long();
				int diziId = r.Fields.Int(), loc = r.Fields.Byte();
				lock (accounts.Lock) {
					School sc = (c.State as Account)?.school;
					Disciple d = sc?.disciples.Find(x => x.id == diziId);
					Skill k = sc?.skills.Find(x => x.dizi == diziId && x.loc == loc);
					if (d == null || k == null) { c.Fault(r, 500, EquipReplies.NoSuch); return; }
					TakeOff(k);
					Wearers(c, new System.Collections.Generic.List<Skill> { k });
					WireWriter w = new WireWriter();
					Worn(w, sc, d);
					c.Reply(r, w.ToArray());
				}
			});
		}

		static void TakeOff(Skill k)
		{
			k.dizi = 0;
			k.loc = 0;
			k.diZi = "";
		}

		// ↓9/6 (ZhenFaServer): short n x (long skillId; int orderId; UTF name of the disciple wearing it)
		static void Wearers(Connection c, System.Collections.Generic.List<Skill> skills)
		{
			WireWriter w = new WireWriter().Byte(6).Short(skills.Count);
			foreach (Skill k in skills) w.Long(k.onlyId).Int(k.id).UTF(k.diZi);
			c.Push(9, w.ToArray());
		}

		// The skills a disciple wears, HeroPlayerSkillVO.bytesReadForDiZi: byte n, n x (int orderId; long skillId; byte loc; short lv; bool isTianFu)
		public static WireWriter Worn(WireWriter w, School s, Disciple d)
		{
			System.Collections.Generic.List<Skill> on = s.skills.FindAll(k => k.dizi == d.id);
			w.Byte(on.Count);
			foreach (Skill k in on) w.Int(k.id).Long(k.onlyId).Byte(k.loc).Short(k.lv).Bool(false);
			return w;
		}
	}
}
