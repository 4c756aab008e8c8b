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
		public string name { get; set; } = ""; // its name, written on the equipment it wears
		public int shenJia { get; set; } // the disciple's battle worth, summed over the line-up
		public XiuLianState xiuLian { get; set; } = new XiuLianState(); // mood, success rate, attributes cultivated (XiuLianReplies)
		public List<YuanFen> yuanfen { get; set; } = new List<YuanFen>(); // its active yuanfen (DiZiAboutReplies)
	}

	// An item of equipment as EquipVO2 reads it; money is the next level-up's cost, dizi the wearer (0 none),
	// slot its place on a disciple (EquipConfigData ztype). Attributes are "type:value" (ShuXingJianSuoConfigData keys);
	// rebuild: the appended attributes a rebuild gives; forge: the item forging it makes (null: none).
	public class Equip
	{
		public long onlyId { get; set; }
		public int id { get; set; }
		public int lv { get; set; } = 1;
		public int quality { get; set; } = 1;
		public int chushi { get; set; }
		public string chengzhang { get; set; } = "";
		public int money { get; set; }
		public int dizi { get; set; }
		public int slot { get; set; }
		public List<string> basic { get; set; } = new List<string>();
		public List<string> next { get; set; } = new List<string>();
		public List<string> append { get; set; } = new List<string>();
		public List<string> rebuild { get; set; } = new List<string>();
		public Equip forge { get; set; }
	}

	// A formation the school owns (ZhenFaInfoVO: the ZhenFaConfigData id, its own id, its level).
	public class ZhenFa
	{
		public int orderId { get; set; }
		public long id { get; set; }
		public int lv { get; set; } = 1;
	}

	// A partner slot: open or locked; its disciple (0 none), its xiaohuobanjiacheng row and value; refresh takes the next row of "next".
	public class Partner
	{
		public int loc { get; set; }
		public bool open { get; set; }
		public int diziId { get; set; }
		public int configId { get; set; }
		public int add { get; set; }
		public List<int> next { get; set; } = new List<int>();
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
		public bool lingQu { get; set; } // the full-stars reward of this line taken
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
		public int yuanShen { get; set; } // SchoolInfoVO.YuanShen: what Bubai kills gave (QiYuReplies)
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
		public List<Equip> equips { get; set; } = new List<Equip>(); // the equipment bag (EquipVO2); dizi is the disciple wearing it
		public List<Skill> skills { get; set; } = new List<Skill>(); // the school's martial arts (WuXueReplies)
		public Tower tower { get; set; } = new Tower(); // the YongChuang tower run (YongChuangReplies)
		public List<ZhenFa> zhenfa { get; set; } = new List<ZhenFa>(); // the formations
		public long nowZhenFaId { get; set; } = -1; // the formation in use (-1 none, as LJPlayerInfoControl reads it)
		public List<Partner> partners { get; set; } = new List<Partner>(); // the partner slots
		public QiYuState qiyu { get; set; } = new QiYuState(); // sign-in, awards taken, draws, boss damage (QiYuReplies)
		public List<WuLinPuEntry> wuLinPu { get; set; } = new List<WuLinPuEntry>(); // the collection book's entries (WuLinPuReplies)
		public int zhaoXianBoard { get; set; } // which of the file's recruit boards is on show (ZhaoXianReplies)
		public long zhaoXianRefreshed { get; set; } // when that board came, unix seconds; 0 = not yet shown (ZhaoXianReplies)
		public LunJian lunJian { get; set; } // the arena: rank, honour, award, opponents (LunJianReplies)
		public List<SuiPianSet> lveDuo { get; set; } = new List<SuiPianSet>(); // plunder: fragment sets and their holders (LveDuoReplies)
		public List<Badge> badges { get; set; } = new List<Badge>(); // the main UI's badges, pushed when the school enters the game (ChatReplies)
		public List<MuBiao> muBiao { get; set; } = new List<MuBiao>(); // the goals (MuBiaoReplies)
		public List<OpeningGift> kaifulibao { get; set; } = new List<OpeningGift>(); // the opening gifts (MuBiaoReplies)
		public List<ZhuShouTask> chengJiu { get; set; } = new List<ZhuShouTask>(); // the achievements (ZhuShouReplies)
		public List<ZhuShouTask> meiRi { get; set; } = new List<ZhuShouTask>(); // the daily tasks (ZhuShouReplies)
		public StoreState store { get; set; } = new StoreState(); // gifts bought, VIP gifts, recharge total, month card, orders, recruit draws (StoreReplies)
		public List<int> guide { get; set; } = new List<int>(); // the guide's steps 1..n, 1 done, 0 not yet (GuideReplies)
		public List<int> xiuLianOpen { get; set; } // the cultivations still open; null = all of the file's table (XiuLianReplies)
		public List<EnYuanMessage> enyuan { get; set; } = new List<EnYuanMessage>(); // the enyuan page's system messages (DiZiAboutReplies)
		public int hasChickenNum { get; set; } // how many noodles (lamian) may still be used today (SchoolInfoVO.hasChickenNum, BagReplies)
		public int hasYuanQiDanNum { get; set; } // how many yuanqi pills may still be used today (SchoolInfoVO.hasYuanQiDanNum, BagReplies)
	}

	public class Account
	{
		public string name { get; set; }
		public string password { get; set; }
		public int roleId { get; set; }
		public int sex { get; set; } = 1;
		// null until the school (the role) is created
		public School school { get; set; }
		public List<string> usedCdKeys { get; set; } = new List<string>(); // the CD keys this account has used
		public List<string> bugReports { get; set; } = new List<string>(); // the bug reports it sent (kept in memory)
		public List<string> debugRequests { get; set; } = new List<string>(); // the debug input's requests it sent, their fields as hex (SettingsReplies)
	}

	public class Accounts
	{
		public List<Account> accounts { get; set; } = new List<Account>();
		public School newSchool { get; set; } = new School();
		public Disciple newDisciple { get; set; } = new Disciple();
		public List<int> offeredDisciples { get; set; } = new List<int>();
		public List<DiZiRule> diziRules { get; set; } = new List<DiZiRule>(); // soul stones a recruit and a tupo cost (DiZiReplies)
		public JingMaiRule jingMai { get; set; } = new JingMaiRule(); // meridian thresholds (DiZiReplies)
		public List<CdKey> cdKeys { get; set; } = new List<CdKey>(); // the CD keys and their rewards (SettingsReplies)

		private readonly Dictionary<string, string> sessions = new Dictionary<string, string>();
		private int nextSession;

		public static string DefaultFile { get { return Path.Combine(Path.GetDirectoryName(typeof(Accounts).Assembly.Location), "accounts.json"); } }

		// A copy of a template from the data (a new school, disciple or item), so the template stays as it is
		public static T Copy<T>(T o) { return JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(o)); }

		// A field of the client's config table (Resources/config/TABLE.txt beside the program or in 005_Game above it: a line of
		// column names, a line of titles, then a row per id); null when the table, the row or the column is missing.
		public static string Config(string table, int id, string column)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", "config", table + ".txt");
			for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); !File.Exists(file) && d != null; d = d.Parent)
				file = Path.Combine(d.FullName, "005_Game", "Resources", "config", table + ".txt");
			if (!File.Exists(file)) return null;
			string[] lines = File.ReadAllLines(file);
			int col = Array.IndexOf(lines[0].Split('\t'), column);
			foreach (string line in lines) {
				string[] f = line.Split('\t');
				if (col >= 0 && f.Length > col && f[0] == id.ToString()) return f[col];
			}
			return null;
		}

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
					School s = Copy(newSchool);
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
				Disciple d = Copy(newDisciple);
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
		public TowerData yongChuang { get; set; } = new TowerData(); // the YongChuang tower's floors and ranking (YongChuangReplies)
		public QiYuData qiyu { get; set; } = new QiYuData(); // the adventures hub's data (QiYuReplies)
		public int lveDuoYuanQi { get; set; } // the yuanqi a plunder attack takes (LveDuoReplies)
		public ZhaoXianRule zhaoXian { get; set; } = new ZhaoXianRule(); // the recruit board's data (ZhaoXianReplies)
		public List<ChatLine> chat { get; set; } = new List<ChatLine>(); // the world chat's recent messages (ChatReplies)
		public StoreData store { get; set; } = new StoreData(); // the store, gifts, recruit hall, VIP table and recharge offers (StoreReplies)
		public XiuLianRule xiuLian { get; set; } = new XiuLianRule(); // the cultivations, their costs and gains (XiuLianReplies)
	}
}
