// Stand-in for the game's servers, written for this project: the accounts' state, in memory, seeded from accounts.json beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace StandIn
{
	public class Disciple
	{
		public int id { get; set; }
		public int lv { get; set; } = 1;
		public long exp { get; set; }
		public int loc { get; set; }
		public int qiXue { get; set; }
		public int wuLi { get; set; }
		public int neiLi { get; set; }
		public int shenFa { get; set; }
		public int fangYu { get; set; }
		public int breakLv { get; set; } // tupo level (DiZiReplies)
		public List<JingMai> jingmai { get; set; } = new List<JingMai>(); // meridian points (DiZiReplies)
	}

	public class Goods
	{
		public int id { get; set; }
		public int num { get; set; }
	}

	// A stage the school has opened: its difficulties (type 1 normal, 2 gaoshou, 3 zongshi), each with its small levels.
	public class BigLevel
	{
		public int id { get; set; }
		public List<LevelType> types { get; set; } = new List<LevelType>();
	}

	public class LevelType
	{
		public int type { get; set; } = 1;
		public bool noodles { get; set; }
		public List<SmallLevel> small { get; set; } = new List<SmallLevel>();
	}

	public class SmallLevel
	{
		public int id { get; set; }
		public int count { get; set; }
		public int maxCount { get; set; } = 10;
		public int star { get; set; }
	}

	public class School
	{
		public string campName { get; set; } = "";
		public int camp { get; set; } = 1;
		public int level { get; set; } = 1;
		public long weiWang { get; set; }
		public int maxDiZiLv { get; set; }
		public long money { get; set; }
		public long yuanBao { get; set; }
		public int shengWang { get; set; }
		public int tiLi { get; set; }
		public int allTiLi { get; set; }
		public int yuanQi { get; set; }
		public int allYuanQi { get; set; }
		public string headId { get; set; } = "";
		public int vipLvl { get; set; }
		public List<Disciple> disciples { get; set; } = new List<Disciple>();
		public List<Goods> goods { get; set; } = new List<Goods>();
		public List<BigLevel> bigLevels { get; set; } = new List<BigLevel>();
		public List<HunPo> hunpo { get; set; } = new List<HunPo>(); // soul stones (DiZiReplies)
		public LunJian lunJian { get; set; } // the arena: rank, honour, award, opponents (LunJianReplies)
		public List<SuiPianSet> lveDuo { get; set; } = new List<SuiPianSet>(); // plunder: fragment sets and their holders (LveDuoReplies)
	}

	public class Account
	{
		public string name { get; set; }
		public string password { get; set; }
		public int roleId { get; set; }
		public int sex { get; set; } = 1;
		// null until the school (the role) is created
		public School school { get; set; }
	}

	public class Accounts
	{
		public List<Account> accounts { get; set; } = new List<Account>();
		public School newSchool { get; set; } = new School();
		public Disciple newDisciple { get; set; } = new Disciple();
		public List<int> offeredDisciples { get; set; } = new List<int>();
		public List<DiZiRule> diziRules { get; set; } = new List<DiZiRule>(); // soul stones a recruit and a tupo cost (DiZiReplies)
		public JingMaiRule jingMai { get; set; } = new JingMaiRule(); // meridian thresholds (DiZiReplies)

		private readonly Dictionary<string, string> sessions = new Dictionary<string, string>();
		private int nextSession;

		public static string DefaultFile { get { return Path.Combine(Path.GetDirectoryName(typeof(Accounts).Assembly.Location), "accounts.json"); } }

		public static Accounts Load(string file)
		{
			JsonSerializerOptions o = new JsonSerializerOptions { ReadCommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
			return JsonSerializer.Deserialize<Accounts>(File.ReadAllText(file), o);
		}

		// Handlers run on the links' threads: every use of the state goes through this lock.
		public readonly object Lock = new object();

		public Account Find(string name)
		{
			lock (Lock) return accounts.Find(a => a.name == name);
		}

		// A new account, with no role yet; null when the name is taken.
		public Account Add(string name, string password)
		{
			lock (Lock) {
				if (Find(name) != null) return null;
				Account a = new Account { name = name, password = password };
				accounts.Add(a);
				return a;
			}
		}

		// The role (school) made at the data centre, from the file's newSchool; the account's own when it has one.
		public School CreateSchool(Account a, string roleName)
		{
			lock (Lock) {
				if (a.school == null) {
					School s = JsonSerializer.Deserialize<School>(JsonSerializer.Serialize(newSchool));
					s.campName = roleName;
					a.school = s;
					int id = 1;
					foreach (Account other in accounts) if (other != a) id = Math.Max(id, other.roleId + 1);
					a.roleId = id;
				}
				return a.school;
			}
		}

		// The first disciple chosen, from the file's newDisciple.
		public void AddDisciple(Account a, int diziId)
		{
			lock (Lock) {
				Disciple d = JsonSerializer.Deserialize<Disciple>(JsonSerializer.Serialize(newDisciple));
				d.id = diziId;
				d.loc = a.school.disciples.Count + 1;
				a.school.disciples.Add(d);
			}
		}

		public string NewSession(Account a)
		{
			lock (Lock) {
				string sid = "sid-" + (++nextSession) + "-" + a.name;
				sessions[sid] = a.name;
				return sid;
			}
		}

		public Account BySession(string sid)
		{
			lock (Lock) {
				string name;
				return sid != null && sessions.TryGetValue(sid, out name) ? Find(name) : null;
			}
		}

		public List<GoodsUse> goodsUse { get; set; } = new List<GoodsUse>(); // what using a goods gives (BagReplies)
	}
}
