// Stand-in for the game's servers, written for this project: the martial arts (wuxue, module 14) of the school.
using System.Collections.Generic;
using System.Globalization;

namespace StandIn
{
	// One martial art the school holds: its JiNengConfigData id, its own id, its level, the disciple wearing it ("" for none).
	public class Skill
	{
		public int id { get; set; }
		public long onlyId { get; set; }
		public int lv { get; set; } = 1;
		public int shenjia { get; set; }
		public string diZi { get; set; } = "";
		public int dizi { get; set; } // the id of the disciple wearing it, 0 none (DiZiAboutReplies)
		public int loc { get; set; } // its place on that disciple (DiZiAboutReplies)
	}

	public static class WuXueReplies
	{
		// HeroPlayerSkillVO.bytesRead: int orderId; long skillId; short lv; int shenjia; UTF diZiStr
		public static void Write(WireWriter w, Skill k)
		{
			w.Int(k.id).Long(k.onlyId).Short(k.lv).Int(k.shenjia).UTF(k.diZi);
		}

		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			// [14][-1] the list (send-only) -> push [14] byte -1; short n, n x WuXueVO (int id; long onlyId; short lv)
			s.GameServer.Dispatch.Plain(14, -1, (r, c) => {
				Account a = c.State as Account;
				if (a == null) return;
				lock (accounts.Lock) {
					WireWriter w = new WireWriter().Byte(-1).Short(a.school.skills.Count);
					foreach (Skill k in a.school.skills) w.Int(k.id).Long(k.onlyId).Short(k.lv);
					c.Push(14, w.ToArray());
				}
			});
			// [14][1] level a skill up by feeding others: [int id][long onlyId][byte n, n x (int id, long onlyId)]
			// -> pushes [13] 9 the silver left, [14] 2 (the fed ones removed) and [14] 3 (the skill at its new level), then the reply
			// WuXueLevelResponse: byte 1 = done. The level goes up by one for each request, for the silver the level page shows; the fed skills are gone.
			s.GameServer.Dispatch.Block(14, 1, (r, c) => {
				Account a = c.State as Account;
				if (a == null) { c.Fault(r, 500, LoginReplies.LoginFailed); return; }
				r.Fields.Int();
				long onlyId = r.Fields.Long();
				int n = r.Fields.Byte();
				lock (accounts.Lock) {
					Skill skill = a.school.skills.Find(k => k.onlyId == onlyId);
					List<Skill> fed = new List<Skill>();
					for (int i = 0; i < n; i++) {
						r.Fields.Int();
						long fedId = r.Fields.Long();
						Skill f = a.school.skills.Find(k => k.onlyId == fedId && k != skill);
						if (f != null) fed.Add(f);
					}
					if (skill == null || fed.Count == 0) { c.Fault(r, 500, NoSkill); return; }
					long cost = LevelMoney("JiNengConfigData", skill.id, skill.lv);
					if (a.school.money < cost) { c.Fault(r, 500, EquipReplies.NoMoney); return; }
					MuBiaoReplies.Reward(c, a.school, -cost, 0);
					// WuXueServer's REM_SKILL reads long then int and matches them with the skill's orderId (the table id) and skillId (its own id)
					WireWriter rem = new WireWriter().Byte(2).Byte(fed.Count);
					foreach (Skill f in fed) {
						rem.Long(f.id).Int((int)f.onlyId);
						a.school.skills.Remove(f);
					}
					skill.lv++;
					c.Push(14, rem.ToArray());
					// UPDATE_SKILL: HeroPlayerSkillVO; int the disciple's showId wearing it (0: none)
					WireWriter up = new WireWriter().Byte(3);
					Write(up, skill);
					c.Push(14, up.Int(0).ToArray());
					c.Reply(r, new WireWriter().Byte(1).ToArray());
				}
			});
		}

		// A level-up's silver at level lv as the level pages show it (WuXueControl, ZhenFaLvUp): the table's shenJia "base;per level".
		public static long LevelMoney(string table, int id, int lv)
		{
			string[] p = (Accounts.Config(table, id, "shenJia") ?? "0;0").Split(';');
			return (long)System.Math.Round(float.Parse(p[0], CultureInfo.InvariantCulture) + lv * float.Parse(p[1], CultureInfo.InvariantCulture));
		}

		// A text id of 005_Game/Resources/config/LanguageConfigData.txt
		public const string NoSkill = "WuXueNoSkill";
	}
}
