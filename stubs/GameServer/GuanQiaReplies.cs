// Stand-in for the game's servers, written for this project: the stage map's answers (module 7) on the game server.
// Each battle is the one stages.json (beside it) scripts for the small level: monsters, turns, win, stars, exp, money, awards.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace StandIn
{
	// stages.json: the big levels in map order with their small levels, and per small level its scripted battle.
	public class Stages
	{
		public int noodleTiLi { get; set; }
		// what clearing a small level's tries takes from the bag (the client names it: ClientSpecialLimintCenter 101)
		public Goods buyCount { get; set; } = new Goods();
		public List<StageBig> bigLevels { get; set; } = new List<StageBig>();
		public List<StageSmall> smallLevels { get; set; } = new List<StageSmall>();
		// the weiwang a school level needs to go up (index: level - 1; the game's ZhangMenConfigData needExp)
		public List<int> needExp { get; set; } = new List<int>();
	}

	public class StageBig
	{
		public int id { get; set; }
		public List<int> small { get; set; } = new List<int>();
		// the full-stars reward of a line
		public List<Goods> fullStars { get; set; } = new List<Goods>();
	}

	public class StageSmall
	{
		public int id { get; set; }
		public int tiLi { get; set; }
		public List<Monster> monsters { get; set; } = new List<Monster>();
		// per turn its actions; src/tgt: left fighter i is i, right fighter i is 100 + i
		public List<List<StageAction>> turns { get; set; } = new List<List<StageAction>>();
		public bool win { get; set; }
		public int star { get; set; }
		public int exp { get; set; }
		public int diZiExp { get; set; }
		public int money { get; set; }
		public List<Goods> awards { get; set; } = new List<Goods>();
		// equipment a win gives, each a new item as accounts.json writes one
		public List<Equip> equips { get; set; } = new List<Equip>();
	}

	public class Monster
	{
		public int id { get; set; }
		public string showId { get; set; } = "";
		public string name { get; set; } = "";
		public int hp { get; set; }
	}

	public class StageAction
	{
		public int src { get; set; }
		public int skill { get; set; }
		public int tgt { get; set; }
		public int type { get; set; }
		public int dmg { get; set; }
		public int ctype { get; set; }
		public int counter { get; set; }
	}

	public static class GuanQiaReplies
	{
		// Text ids of 005_Game/Resources/config/LanguageConfigData.txt
		public const string TiLiBuZu = "GuanQiaTiLiBuZu";
		public const string NotOpened = "GuanQiaWeiKaiQi";
		const int AwardEquip = 7, AwardGoods = 8;

		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			Stages stages = Load();
			Dispatch d = s.GameServer.Dispatch;

			// [7][1] a big level: [int bigId] -> GetBigGuanQiaInfoResponse: bool opened; BigLevelInfoVO.bytesRead_special
			d.Block(7, 1, (r, c) => {
				Account a = (Account)c.State;
				int bigId = r.Fields.Int();
				lock (accounts.Lock) {
					BigLevel b = a.school.bigLevels.Find(x => x.id == bigId);
					WireWriter w = new WireWriter().Bool(b != null);
					if (b != null) Special(w, b);
					c.Reply(r, w.ToArray());
				}
			});

			// [7][2] a battle: [int big][int small][byte type] -> StartBattleResponse: the BATTLE block, byte n x award (byte type; int id), int ewaiMoney.
			// Before the reply the school's changes are pushed: ↓13/19 tili, ↓13/21 weiwang, ↓13/9 money, ↓7/3 the big levels changed;
			// weiwang reaching the level's needExp raises the level (the rest carried over): ↓13/6 long weiwang, int level, int maxDiZiLv, int 0.
			d.Block(7, 2, (r, c) => {
				Account a = (Account)c.State;
				int bigId = r.Fields.Int(), smallId = r.Fields.Int(), type = r.Fields.Byte();
				StageSmall st = stages.smallLevels.Find(x => x.id == smallId);
				lock (accounts.Lock) {
					School sc = a.school;
					SmallLevel sl = Small(sc, bigId, type, smallId);
					if (st == null || sl == null) { c.Fault(r, 500, NotOpened); return; }
					if (sc.tiLi < st.tiLi) { c.Fault(r, 500, TiLiBuZu); return; }
					sc.tiLi -= st.tiLi;
					sl.count++;
					List<BigLevel> changed = new List<BigLevel>();
					List<Equip> made = new List<Equip>();
					bool lvUp = false;
					if (st.win) {
						sc.weiWang += st.exp;
						for (; sc.level <= stages.needExp.Count && sc.weiWang >= stages.needExp[sc.level - 1]; lvUp = true) sc.weiWang -= stages.needExp[sc.level++ - 1];
						sc.money += st.money;
						sl.star = Math.Max(sl.star, st.star);
						BagReplies.Give(c, sc, st.awards);
						foreach (Equip t in st.equips) made.Add(EquipReplies.Add(c, sc, Accounts.Copy(t)));
						changed.Add(sc.bigLevels.Find(x => x.id == bigId));
						BigLevel opened = OpenNext(stages, sc, bigId, smallId);
						if (opened != null) changed.Add(opened);
					}
					c.Push(13, new WireWriter().Byte(19).Byte(sc.hasChickenNum).Int(sc.tiLi).Int(0).Int(sc.allTiLi).ToArray());
					c.Push(13, new WireWriter().Byte(21).Long(sc.weiWang).ToArray());
					c.Push(13, new WireWriter().Byte(9).Long(sc.money).ToArray());
					if (lvUp) c.Push(13, new WireWriter().Byte(6).Long(sc.weiWang).Int(sc.level).Int(sc.maxDiZiLv).Int(0).ToArray());
					foreach (BigLevel b in changed) {
						WireWriter p = new WireWriter().Byte(3).Bool(true);
						SchoolWriter.BigLevel(p, b);
						c.Push(7, p.ToArray());
					}
					c.Reply(r, Battle(sc, st, lvUp, made).ToArray());
				}
			});

			// [7][3] noodles of a line: [int bigId][byte nanDu] -> EatNoodleResponse: int tiLi
			d.Block(7, 3, (r, c) => {
				Account a = (Account)c.State;
				int bigId = r.Fields.Int(), type = r.Fields.Byte();
				lock (accounts.Lock) {
					BigLevel b = a.school.bigLevels.Find(x => x.id == bigId);
					LevelType t = b == null ? null : b.types.Find(x => x.type == type);
					if (t == null) { c.Fault(r, 500, NotOpened); return; }
					t.noodles = true;
					a.school.tiLi += stages.noodleTiLi;
					c.Reply(r, new WireWriter().Int(a.school.tiLi).ToArray());
				}
			});

			// [7][4] the day's tries again: [int bigid][byte nandu][int smallid] -> BuyAttCountResponse: int, byte, int as asked; bool ok; ok: long yuanBao, else UTF note.
			// It takes stages.json's buyCount goods from the bag (pushed ↓16/1).
			d.Block(7, 4, (r, c) => {
				Account a = (Account)c.State;
				int bigId = r.Fields.Int(), type = r.Fields.Byte(), smallId = r.Fields.Int();
				lock (accounts.Lock) {
					SmallLevel sl = Small(a.school, bigId, type, smallId);
					Goods have = a.school.goods.Find(x => x.id == stages.buyCount.id);
					WireWriter w = new WireWriter().Int(bigId).Byte(type).Int(smallId);
					if (sl != null && have != null && have.num >= stages.buyCount.num) {
						BagReplies.Add(c, a.school, have.id, -stages.buyCount.num);
						sl.count = 0;
						w.Bool(true).Long(a.school.yuanBao);
					} else w.Bool(false).UTF("物品不足");
					c.Reply(r, w.ToArray());
				}
			});

			// [7][5] the full-stars reward of a line: [int bigid][byte dflevel] -> ManxingLingquJiangliResponse: bool taken
			d.Block(7, 5, (r, c) => {
				Account a = (Account)c.State;
				int bigId = r.Fields.Int(), type = r.Fields.Byte();
				lock (accounts.Lock) {
					BigLevel b = a.school.bigLevels.Find(x => x.id == bigId);
					LevelType t = b == null ? null : b.types.Find(x => x.type == type);
					bool ok = t != null && !t.lingQu && Stars(t) == t.small.Count * 3;
					if (ok) {
						t.lingQu = true;
						BagReplies.Give(c, a.school, stages.bigLevels.Find(x => x.id == bigId).fullStars);
					}
					c.Reply(r, new WireWriter().Bool(ok).ToArray());
				}
			});
		}

		// stages.json beside the stand-in
		public static Stages Load()
		{
			string file = Path.Combine(Path.GetDirectoryName(typeof(Stages).Assembly.Location), "stages.json");
			return JsonSerializer.Deserialize<Stages>(File.ReadAllText(file), new JsonSerializerOptions { ReadCommentHandling = JsonCommentHandling.Skip });
		}

		static SmallLevel Small(School sc, int bigId, int type, int smallId)
		{
			BigLevel b = sc.bigLevels.Find(x => x.id == bigId);
			LevelType t = b == null ? null : b.types.Find(x => x.type == type);
			return t == null ? null : t.small.Find(x => x.id == smallId);
		}

		static int Stars(LevelType t)
		{
			int n = 0;
			foreach (SmallLevel l in t.small) n += l.star;
			return n;
		}

		// The won small level is the last of its big level in stages.json: the next big level opens with its small levels.
		static BigLevel OpenNext(Stages stages, School sc, int bigId, int smallId)
		{
			int i = stages.bigLevels.FindIndex(x => x.id == bigId);
			if (i < 0 || i + 1 >= stages.bigLevels.Count || stages.bigLevels[i].small[stages.bigLevels[i].small.Count - 1] != smallId) return null;
			StageBig next = stages.bigLevels[i + 1];
			if (sc.bigLevels.Exists(x => x.id == next.id)) return null;
			BigLevel b = new BigLevel { id = next.id };
			LevelType t = new LevelType();
			foreach (int id in next.small) t.small.Add(new SmallLevel { id = id });
			b.types.Add(t);
			sc.bigLevels.Add(b);
			return b;
		}

		// BigLevelInfoVO.bytesRead, then per line: byte type; byte stars; byte max stars; byte taken
		static void Special(WireWriter w, BigLevel b)
		{
			SchoolWriter.BigLevel(w, b);
			w.Byte(b.types.Count);
			foreach (LevelType t in b.types) w.Byte(t.type).Byte(Stars(t)).Byte(t.small.Count * 3).Byte(t.lingQu ? 1 : 0);
		}

		// The BATTLE block (StartBattleData: int id; UTF showId; UTF name; byte sex; int maxHP; int curHP; UTF atk sound; UTF hit sound):
		// the left side is the school's line-up, the right the stage's monsters; then the turns, -1, and the result.
		static WireWriter Battle(School sc, StageSmall st, bool lvUp, List<Equip> made)
		{
			WireWriter w = new WireWriter();
			List<Disciple> line = sc.disciples.FindAll(x => x.loc > 0);
			line.Sort((x, y) => x.loc.CompareTo(y.loc));
			w.UTF(sc.campName).Byte(line.Count);
			foreach (Disciple dz in line) w.Int(dz.id).UTF(dz.id.ToString()).UTF(dz.id.ToString()).Byte(0).Int(dz.qiXue).Int(dz.qiXue).UTF("").UTF("");
			w.UTF("").Byte(st.monsters.Count);
			foreach (Monster m in st.monsters) w.Int(m.id).UTF(m.showId).UTF(m.name).Byte(0).Int(m.hp).Int(m.hp).UTF("").UTF("");
			// only the actions between fighters there are (a smaller line-up than the script's); a turn left empty is left out
			Predicate<int> there = id => id < 100 ? id < line.Count : id - 100 < st.monsters.Count;
			int n = 0;
			foreach (List<StageAction> turn in st.turns) {
				List<StageAction> acts = turn.FindAll(x => there(x.src) && there(x.tgt));
				if (acts.Count == 0) continue;
				w.Byte(++n).Byte(acts.Count);
				foreach (StageAction x in acts)
					w.Int(x.src).Bool(false).Int(x.skill).Byte(1).Int(x.tgt).Short(x.type).Int(x.dmg).Short(x.ctype).Int(x.counter);
			}
			w.Byte(-1);
			// bool win; byte star; int exp; bool lvUp; int diZiExp; int money; byte 0 disciples levelled up
			w.Bool(st.win).Byte(st.win ? st.star : 0).Int(st.win ? st.exp : 0).Bool(lvUp).Int(st.win ? st.diZiExp : 0).Int(st.win ? st.money : 0).Byte(0);
			// awards: byte n x (byte type; int id; an equipment's EquipVO2); int ewaiMoney
			w.Byte(st.win ? st.awards.Count + made.Count : 0);
			if (st.win) foreach (Goods g in st.awards) w.Byte(AwardGoods).Int(g.id);
			foreach (Equip e in made) EquipReplies.Equip(w.Byte(AwardEquip).Int(e.id), sc, e);
			w.Int(0);
			return w;
		}
	}
}
