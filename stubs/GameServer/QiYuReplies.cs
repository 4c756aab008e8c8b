// Stand-in for the game's servers, written for this project: the adventures hub (QiYu): its tab list, sign-in, level-up
// awards, the lottery and the Bubai boss, answered from the account's state and the data file's "qiyu" entry.
using System.Collections.Generic;

namespace StandIn
{
	public class QiYuTab { public string id { get; set; } public int weight { get; set; } }
	public class QiYuGoods { public int pos { get; set; } public int id { get; set; } public int num { get; set; } }
	public class QiYuPlayer { public string name { get; set; } public int vip { get; set; } public int day { get; set; } public int id { get; set; } public int num { get; set; } }
	public class QiYuLevelAward { public int lv { get; set; } public int gold { get; set; } }

	public class QiYuSignIn
	{
		public int needDays { get; set; } = 7;
		public List<int> zhen { get; set; } = new List<int>(); // zhenShou, zhenZhong, zhenWei, yuanBao
		public List<QiYuGoods> awards { get; set; } = new List<QiYuGoods>();
		public List<QiYuPlayer> players { get; set; } = new List<QiYuPlayer>();
	}

	public class QiYuChouJiang
	{
		public int maxFree { get; set; } = 1;
		public int cost { get; set; }
		public List<QiYuGoods> pool { get; set; } = new List<QiYuGoods>();
		public List<int> draws { get; set; } = new List<int>(); // the positions drawn, in order (then again from the start)
		public List<QiYuPlayer> players { get; set; } = new List<QiYuPlayer>();
	}

	public class QiYuBoss
	{
		public int bossId { get; set; }
		public int yuanShen { get; set; }
		public long maxHp { get; set; }
		public int damage { get; set; } // each attack's damage
		public int seconds { get; set; } // time left
		public int players { get; set; }
		public int diziId { get; set; } // the disciple shown attacking
	}

	// The data file's "qiyu" entry.
	public class QiYuData
	{
		public List<QiYuTab> tabs { get; set; } = new List<QiYuTab>();
		public QiYuSignIn signIn { get; set; } = new QiYuSignIn();
		public List<QiYuLevelAward> levelAwards { get; set; } = new List<QiYuLevelAward>();
		public QiYuChouJiang choujiang { get; set; } = new QiYuChouJiang();
		public QiYuBoss bubai { get; set; } = new QiYuBoss();
	}

	// An account's QiYu state.
	public class QiYuState
	{
		public bool signedToday { get; set; }
		public int signDays { get; set; }
		public List<int> levelAwardsTaken { get; set; } = new List<int>();
		public int freeUsed { get; set; }
		public int drawn { get; set; }
		public long bossDamage { get; set; } // damage done to the boss so far
		public bool bossIn { get; set; }
		public int attacks { get; set; }
	}

	public static class QiYuReplies
	{
		// Text ids of 005_Game/Resources/config/LanguageConfigData.txt.
		public const string SignedToday = "YiQianDao";
		public const string LevelTooLow = "DengJiBuZu";
		public const string NoFreeDraw = "MianFeiYongWan";
		public const string NotEnoughYuanBao = "YuanBaoBuZu";

		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			Dispatch d = s.GameServer.Dispatch;
			QiYuData q = accounts.qiyu;
			// [25][1] open: byte n×(UTF id,int time,bool active,int weight)
			d.Block(25, 1, (r, c) => {
				WireWriter w = new WireWriter().Byte(q.tabs.Count);
				foreach (QiYuTab t in q.tabs) w.UTF(t.id).Int(0).Bool(true).Int(t.weight);
				c.Reply(r, w.ToArray());
			});
			// [25][10] sign-in open: SignInInfo.bytesRead; [25][4 byte day] sign: SignInInfo.bytesRead2
			d.Block(25, 10, (r, c) => {
				lock (accounts.Lock) c.Reply(r, SignIn(q.signIn, State(c), true));
			});
			d.Block(25, 4, (r, c) => {
				lock (accounts.Lock) {
					QiYuState st = State(c);
					if (st == null || st.signedToday) { c.Fault(r, 500, SignedToday); return; }
					st.signedToday = true;
					st.signDays++;
					c.Reply(r, SignIn(q.signIn, st, false));
				}
			});
			// [25][9] level-up awards: byte n×(short lv,byte state 0 not reached,1 can take,2 taken); [25][7 byte lv] take: short lv,byte 2
			d.Block(25, 9, (r, c) => {
				lock (accounts.Lock) {
					Account a = c.State as Account;
					WireWriter w = new WireWriter().Byte(q.levelAwards.Count);
					foreach (QiYuLevelAward l in q.levelAwards)
						w.Short(l.lv).Byte(a.school.qiyu.levelAwardsTaken.Contains(l.lv) ? 2 : l.lv <= a.school.level ? 1 : 0);
					c.Reply(r, w.ToArray());
				}
			});
			d.Block(25, 7, (r, c) => {
				int lv = r.Fields.Byte();
				lock (accounts.Lock) {
					Account a = c.State as Account;
					QiYuLevelAward l = q.levelAwards.Find(x => x.lv == lv);
					if (a == null || l == null || lv > a.school.level || a.school.qiyu.levelAwardsTaken.Contains(lv)) { c.Fault(r, 500, LevelTooLow); return; }
					a.school.qiyu.levelAwardsTaken.Add(lv);
					a.school.yuanBao += l.gold;
					c.Push(13, new WireWriter().Byte(8).Long(a.school.yuanBao).ToArray());
					c.Reply(r, new WireWriter().Short(lv).Byte(2).ToArray());
				}
			});
			// [47][1] lottery open: int free left,int max free,int cost,byte n×(int pos,int id,int num),byte m×(UTF,int id,int num)
			d.Block(47, 1, (r, c) => {
				lock (accounts.Lock) {
					QiYuChouJiang cj = q.choujiang;
					WireWriter w = new WireWriter().Int(cj.maxFree - State(c).freeUsed).Int(cj.maxFree).Int(cj.cost).Byte(cj.pool.Count);
					foreach (QiYuGoods g in cj.pool) w.Int(g.pos).Int(g.id).Int(g.num);
					w.Byte(cj.players.Count);
					foreach (QiYuPlayer p in cj.players) w.UTF(p.name).Int(p.id).Int(p.num);
					c.Reply(r, w.ToArray());
				}
			});
			// [47][2] free: bool,int free left,int pos; [47][3] one: bool,int pos; [47][4] ten: bool,byte n×int pos. The drawn goods go to the bag (↓16/1).
			d.Block(47, 2, (r, c) => {
				lock (accounts.Lock) {
					QiYuState st = State(c);
					if (st.freeUsed >= q.choujiang.maxFree) { c.Fault(r, 500, NoFreeDraw); return; }
					st.freeUsed++;
					int pos = Draw(c, q.choujiang);
					c.Reply(r, new WireWriter().Bool(true).Int(q.choujiang.maxFree - st.freeUsed).Int(pos).ToArray());
				}
			});
			d.Block(47, 3, (r, c) => Bought(r, c, accounts, 1));
			d.Block(47, 4, (r, c) => Bought(r, c, accounts, 10));
			// [46][2] Bubai open: QyBuBaiInfo (int boss,int yuanShen,bool open,long hp,long maxHp,int time,int players,bool in)
			d.Block(46, 2, (r, c) => {
				lock (accounts.Lock) {
					QiYuBoss b = q.bubai;
					QiYuState st = State(c);
					c.Reply(r, new WireWriter().Int(b.bossId).Int(b.yuanShen).Bool(true).Long(b.maxHp - st.bossDamage).Long(b.maxHp)
						.Int(b.seconds).Int(b.players).Bool(st.bossIn).ToArray());
				}
			});
			// [46][10] enter: int my damage,QyStateChanged; [46][13] and [46][9] ranks: byte n×QyBubaiPaihang
			d.Block(46, 10, (r, c) => {
				lock (accounts.Lock) {
					QiYuState st = State(c);
					st.bossIn = true;
					c.Reply(r, BossState(new WireWriter().Int((int)st.bossDamage), st).ToArray());
				}
			});
			d.Block(46, 13, (r, c) => { lock (accounts.Lock) c.Reply(r, Rank(c, q.bubai)); });
			d.Block(46, 9, (r, c) => { lock (accounts.Lock) c.Reply(r, Rank(c, q.bubai)); });
			// [46][3] attack: the BATTLE block (the disciple hits the boss for the data's damage); pushes ↓46/6 QyBuBaiZhanDou and ↓46/7 QyStateChanged
			d.Block(46, 3, (r, c) => {
				lock (accounts.Lock) {
					Account a = c.State as Account;
					QiYuBoss b = q.bubai;
					QiYuState st = a.school.qiyu;
					long hp = b.maxHp - st.bossDamage;
					int dmg = (int)System.Math.Min(b.damage, hp);
					st.bossDamage += dmg;
					st.attacks++;
					WireWriter w = new WireWriter();
					w.UTF(a.school.campName).Byte(1);
					Fighter(w, 0, b.diziId.ToString(), a.school.campName, 1000);
					w.UTF("boss").Byte(1);
					Fighter(w, 100, b.bossId.ToString(), "boss", (int)System.Math.Min(hp, int.MaxValue));
					// turn 1: one plain hit
					w.Byte(1).Byte(1).Int(0).Bool(false).Int(0).Byte(1).Int(100).Short(0).Int(dmg).Short(0).Int(0).Byte(-1);
					// bool win,byte star,int exp,bool lvUp,int diZiExp,int money,byte 0 disciples,byte 0 awards,int extra money
					w.Bool(hp - dmg <= 0).Byte(0).Int(0).Bool(false).Int(0).Int(0).Byte(0).Byte(0).Int(0);
					c.Reply(r, w.ToArray());
					c.Push(46, new WireWriter().Byte(6).Int(1).UTF(a.school.campName).Int(b.diziId).Int(dmg).Long(b.maxHp - st.bossDamage).ToArray());
					c.Push(46, BossState(new WireWriter().Byte(7), st).ToArray());
				}
			});
		}

		static QiYuState State(Connection c)
		{
			Account a = c.State as Account;
			return a == null ? null : a.school.qiyu;
		}

		static byte[] SignIn(QiYuSignIn si, QiYuState st, bool players)
		{
			WireWriter w = new WireWriter().Bool(st.signedToday).Short(st.signDays).Short(si.needDays);
			for (int i = 0; i < 4; i++) w.Short(i < si.zhen.Count ? si.zhen[i] : 0);
			if (players) {
				w.Byte(si.players.Count);
				foreach (QiYuPlayer p in si.players) w.UTF(p.name).Byte(p.vip).Byte(p.day);
			}
			w.Int(si.awards.Count);
			foreach (QiYuGoods g in si.awards) w.Int(g.id).Int(g.num);
			return w.ToArray();
		}

		// The next position of the data's draw order; its goods go into the bag.
		static int Draw(Connection c, QiYuChouJiang cj)
		{
			Account a = c.State as Account;
			int pos = cj.draws[a.school.qiyu.drawn++ % cj.draws.Count];
			QiYuGoods g = cj.pool.Find(x => x.pos == pos);
			List<Goods> goods = a.school.goods;
			int loc = goods.FindIndex(x => x.id == g.id);
			if (loc < 0) { goods.Add(new Goods { id = g.id }); loc = goods.Count - 1; }
			goods[loc].num += g.num;
			c.Push(16, new WireWriter().Byte(1).Short(loc + 1).Int(g.id).Short(goods[loc].num).ToArray());
			return pos;
		}

		static void Bought(Request r, Connection c, Accounts accounts, int times)
		{
			lock (accounts.Lock) {
				Account a = c.State as Account;
				QiYuChouJiang cj = accounts.qiyu.choujiang;
				if (a == null || a.school.yuanBao < cj.cost * times) { c.Fault(r, 500, NotEnoughYuanBao); return; }
				a.school.yuanBao -= cj.cost * times;
				c.Push(13, new WireWriter().Byte(8).Long(a.school.yuanBao).ToArray());
				WireWriter w = new WireWriter().Bool(true);
				if (times > 1) w.Byte(times);
				for (int i = 0; i < times; i++) w.Int(Draw(c, cj));
				c.Reply(r, w.ToArray());
			}
		}

		// QyStateChanged: int attack wait,int cheer cost,int full cheer cost,int yuanbao used,int shengwang added,int attacks
		static WireWriter BossState(WireWriter w, QiYuState st)
		{
			return w.Int(0).Int(0).Int(0).Int(0).Int(0).Int(st.attacks);
		}

		// QyBubaiPaihang: byte index,UTF name,long damage,int damage per 10000 of the boss,int yuanshen
		static byte[] Rank(Connection c, QiYuBoss b)
		{
			Account a = c.State as Account;
			QiYuState st = a.school.qiyu;
			if (st.bossDamage == 0) return new WireWriter().Byte(0).ToArray();
			return new WireWriter().Byte(1).Byte(1).UTF(a.school.campName).Long(st.bossDamage).Int((int)(st.bossDamage * 10000 / b.maxHp)).Int(0).ToArray();
		}

		// StartBattleData: int id,UTF showId,UTF name,byte sex,int maxHP,int curHP,UTF attackSound,UTF hitSound
		static void Fighter(WireWriter w, int id, string showId, string name, int hp)
		{
			w.Int(id).UTF(showId).UTF(name).Byte(1).Int(hp).Int(hp).UTF("").UTF("");
		}
	}
}
