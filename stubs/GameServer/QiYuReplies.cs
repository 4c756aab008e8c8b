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
		public int cheerCost { get; set; } // the first cheer's yuanbao, one more each cheer
		public int cheers { get; set; } // cheers allowed
		public int fullCheerCost { get; set; } // all the cheers left at once
		public int reviveWait { get; set; } // seconds after an attack before the next
		public int reviveCost { get; set; } // yuanbao to attack again at once
		public int shengWang { get; set; } // the shengwang its kill gives (the yuanshen: yuanShen)
		public int nextSeconds { get; set; } // once killed: the time until the next boss
		public Goods enter { get; set; } = new Goods(); // the goods entering its battlefield takes (BubaiShenhuaPanel asks for 5 血书)
	}

	public class QiYuNoodle { public int index { get; set; } public int state { get; set; } } // state: 0 not yet,1 on the table,2 eaten,3 past
	public class QiYuFighter { public int id { get; set; } public string name { get; set; } = ""; public int hp { get; set; } public int damage { get; set; } } // the enemy and each hit's damage
	public class QiYuProtect { public int maxDrives { get; set; } public List<QiYuGoods> awards { get; set; } = new List<QiYuGoods>(); public QiYuFighter enemy { get; set; } = new QiYuFighter(); }
	public class QiYuGiftTier { public int index { get; set; } public int id { get; set; } public int money { get; set; } }
	public class QiYuRankAward { public int index { get; set; } public int gold { get; set; } public int giftId { get; set; } } // a recharge ranking place's award (a gift goods)
	public class QiYuGift { public string aid { get; set; } public long seconds { get; set; } public List<QiYuGiftTier> tiers { get; set; } = new List<QiYuGiftTier>(); public List<QiYuRankAward> rankAwards { get; set; } = new List<QiYuRankAward>(); }
	public class QiYuRecharge { public int money { get; set; } public bool paid { get; set; } } // an order; only a test's own call may mark it paid
	public class QiYuFuben { public int id { get; set; } public bool open { get; set; } public List<int> awards { get; set; } = new List<int>(); }
	public class QiYuDashe
	{
		public int joins { get; set; }
		public int freeRefresh { get; set; }
		public int cost { get; set; }
		public List<List<QiYuFuben>> boards { get; set; } = new List<List<QiYuFuben>>(); // each refresh shows the next board
		public QiYuFighter enemy { get; set; } = new QiYuFighter();
	}

	// The data file's "qiyu" entry.
	public class QiYuData
	{
		public List<QiYuTab> tabs { get; set; } = new List<QiYuTab>();
		public QiYuSignIn signIn { get; set; } = new QiYuSignIn();
		public List<QiYuLevelAward> levelAwards { get; set; } = new List<QiYuLevelAward>();
		public QiYuChouJiang choujiang { get; set; } = new QiYuChouJiang();
		public QiYuBoss bubai { get; set; } = new QiYuBoss();
		public int noodleTiLi { get; set; } // stamina a bowl gives
		public QiYuProtect protect { get; set; } = new QiYuProtect();
		public QiYuGift gift { get; set; } = new QiYuGift();
		public QiYuDashe dashe { get; set; } = new QiYuDashe();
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
		public int cheered { get; set; }
		public int bossYuanBao { get; set; } // yuanbao spent on cheers and revives
		public long lastAttack { get; set; } // unix seconds
		public List<QiYuNoodle> noodles { get; set; } = new List<QiYuNoodle>(); // the day's meal times
		public int protectState { get; set; } = 1; // 1 can drive the robbers off,2 award to take,3 none left
		public int drives { get; set; }
		public List<QiYuRecharge> recharges { get; set; } = new List<QiYuRecharge>();
		public List<int> giftsTaken { get; set; } = new List<int>();
		public int dasheJoined { get; set; }
		public int dasheRefreshed { get; set; }
		public int dasheBoard { get; set; }
	}

	public static class QiYuReplies
	{
		// Text ids of 005_Game/Resources/config/LanguageConfigData.txt.
		public const string SignedToday = "YiQianDao";
		public const string LevelTooLow = "DengJiBuZu";
		public const string NoFreeDraw = "MianFeiYongWan";
		public const string NotEnoughYuanBao = "YuanBaoBuZu";
		public const string NotMealTime = "BuZaiChiMianShiJian";
		public const string NoProtect = "BaoHuBuKe";
		public const string RechargeTooLow = "ChongZhiBuZu";
		public const string NoDasheJoins = "DaSheCiShuYongWan";
		public const string CheersFull = "GuWuYiMan";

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
			// [25][10] sign-in open: SignInInfo.bytesRead; [25][4 byte day] sign: SignInInfo.bytesRead2, its awards given (AddGoods)
			d.Block(25, 10, (r, c) => {
				lock (accounts.Lock) c.Reply(r, SignIn(q.signIn, State(c), true));
			});
			d.Block(25, 4, (r, c) => {
				lock (accounts.Lock) {
					QiYuState st = State(c);
					if (st == null || st.signedToday) { c.Fault(r, 500, SignedToday); return; }
					st.signedToday = true;
					st.signDays++;
					foreach (QiYuGoods g in q.signIn.awards) AddGoods(c, g.id, g.num);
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
			// [47][2] free: bool,int free left,int pos; [47][3] one: bool,int pos; [47][4] ten: bool,byte n×int pos. The drawn goods go to the bag (↓16/1), 元宝 and 银币 to the school (AddGoods).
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
			// [46][1] the main UI's Bubai entry: int boss,bool open (its blood not gone),int seconds left (killed: to the next boss)
			d.Block(46, 1, (r, c) => {
				lock (accounts.Lock) c.Reply(r, Entry(new WireWriter(), q.bubai, State(c)).ToArray());
			});
			// [46][2] Bubai open: QyBuBaiInfo (int boss,int yuanShen,bool open,long hp,long maxHp,int time,int players,bool in);
			// once its blood is gone (the account's own kill) closed: UTF killer,int yuanShen,int seconds to the next
			d.Block(46, 2, (r, c) => {
				lock (accounts.Lock) {
					QiYuBoss b = q.bubai;
					QiYuState st = State(c);
					WireWriter w = new WireWriter().Int(b.bossId).Int(b.yuanShen).Bool(st.bossDamage < b.maxHp);
					if (st.bossDamage >= b.maxHp) w.UTF((c.State as Account).school.campName).Int(b.yuanShen).Int(b.nextSeconds);
					else w.Long(b.maxHp - st.bossDamage).Long(b.maxHp).Int(b.seconds).Int(b.players).Bool(st.bossIn);
					c.Reply(r, w.ToArray());
				}
			});
			// [46][10] enter: int my damage,QyStateChanged; the first entry takes the data's goods (↓16/1); [46][13] and [46][9] ranks: byte n×QyBubaiPaihang
			d.Block(46, 10, (r, c) => {
				lock (accounts.Lock) {
					QiYuState st = State(c);
					School sc = (c.State as Account).school;
					if (!st.bossIn && q.bubai.enter.num > 0 && !BagReplies.Take(c, sc, q.bubai.enter.id, q.bubai.enter.num)) { c.Fault(r, 500, BagReplies.NotEnoughGoods); return; }
					st.bossIn = true;
					c.Reply(r, BossState(new WireWriter().Int((int)st.bossDamage), q.bubai, st).ToArray());
				}
			});
			d.Block(46, 13, (r, c) => { lock (accounts.Lock) c.Reply(r, Rank(c, q.bubai)); });
			d.Block(46, 9, (r, c) => { lock (accounts.Lock) c.Reply(r, Rank(c, q.bubai)); });
			// [46][3] attack: the BATTLE block (the disciple hits the boss for the data's damage); pushes ↓46/6 QyBuBaiZhanDou and ↓46/7 QyStateChanged,
			// and when the boss's blood is gone ↓46/12 QyBuBaiEnd (bool killed,int yuanshen,int my damage,int shengwang,int shengwang added,
			// int damage per 10000 of the boss,byte n×QyBubaiPaihang); the kill's yuanshen and shengwang go to the school (↓13/27, ↓13/26),
			// and the main UI's entry shows it killed (↓46/11, as [46][1])
			d.Block(46, 3, (r, c) => {
				lock (accounts.Lock) {
					Account a = c.State as Account;
					QiYuBoss b = q.bubai;
					QiYuState st = a.school.qiyu;
					long hp = b.maxHp - st.bossDamage;
					int dmg = (int)System.Math.Min(b.damage, hp);
					st.bossDamage += dmg;
					st.attacks++;
					st.lastAttack = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
					Battle(r, c, a, new QiYuFighter { id = b.bossId, name = "boss", hp = (int)System.Math.Min(hp, int.MaxValue), damage = dmg }, 1);
					c.Push(46, new WireWriter().Byte(6).Int(1).UTF(a.school.campName).Int(b.diziId).Int(dmg).Long(b.maxHp - st.bossDamage).ToArray());
					c.Push(46, BossState(new WireWriter().Byte(7), b, st).ToArray());
					if (st.bossDamage >= b.maxHp) {
						if (dmg > 0) { // this attack killed it
							a.school.yuanShen += b.yuanShen;
							a.school.shengWang += b.shengWang;
							c.Push(13, new WireWriter().Byte(27).Long(a.school.yuanShen).ToArray());
							c.Push(13, new WireWriter().Byte(26).Int(a.school.shengWang).ToArray());
						}
						c.Push(46, new WireWriter().Byte(12).Bool(true).Int(b.yuanShen).Int((int)st.bossDamage).Int(b.shengWang).Int(0)
							.Int((int)(st.bossDamage * 10000 / b.maxHp)).Bytes(Rank(c, b)).ToArray());
						c.Push(46, Entry(new WireWriter().Byte(11), b, st).ToArray());
					}
				}
			});
			// [46][5 byte 1 one|2 all left] cheer, [46][4] revive: nothing; yuanbao (↓13/8) and ↓46/7 QyStateChanged
			d.Block(46, 5, (r, c) => {
				int kind = r.Fields.Byte();
				lock (accounts.Lock) {
					QiYuBoss b = q.bubai;
					QiYuState st = State(c);
					if (st.cheered >= b.cheers) { c.Fault(r, 500, CheersFull); return; }
					if (!Spend(c, kind == 2 ? b.fullCheerCost : b.cheerCost + st.cheered)) { c.Fault(r, 500, NotEnoughYuanBao); return; }
					st.cheered = kind == 2 ? b.cheers : st.cheered + 1;
					c.Reply(r, new byte[0]);
					c.Push(46, BossState(new WireWriter().Byte(7), b, st).ToArray());
				}
			});
			d.Block(46, 4, (r, c) => {
				lock (accounts.Lock) {
					QiYuState st = State(c);
					if (!Spend(c, q.bubai.reviveCost)) { c.Fault(r, 500, NotEnoughYuanBao); return; }
					st.lastAttack = 0;
					c.Reply(r, new byte[0]);
					c.Push(46, BossState(new WireWriter().Byte(7), q.bubai, st).ToArray());
				}
			});
			// [25][8] noodles open: byte n×(byte time,byte state); [25][3 byte time] eat: byte state,int stamina added (↓13/19)
			d.Block(25, 8, (r, c) => {
				lock (accounts.Lock) {
					QiYuState st = State(c);
					WireWriter w = new WireWriter().Byte(st.noodles.Count);
					foreach (QiYuNoodle n in st.noodles) w.Byte(n.index).Byte(n.state);
					c.Reply(r, w.ToArray());
				}
			});
			d.Block(25, 3, (r, c) => {
				int index = r.Fields.Byte();
				lock (accounts.Lock) {
					School s = (c.State as Account).school;
					QiYuNoodle n = s.qiyu.noodles.Find(x => x.index == index);
					if (n == null || n.state != 1) { c.Fault(r, 500, NotMealTime); return; }
					n.state = 2;
					s.tiLi += q.noodleTiLi;
					c.Push(13, new WireWriter().Byte(19).Byte(s.hasChickenNum).Int(s.tiLi).Int(0).Int(s.allTiLi).ToArray());
					c.Reply(r, new WireWriter().Byte(n.state).Int(q.noodleTiLi).ToArray());
				}
			});
			// [31][1] protect open: QyProtectInfo; [31][2] drive off: the BATTLE block, then ↓31/1; [31][3] take the award: nothing, the goods (↓16/1) and ↓31/1
			d.Block(31, 1, (r, c) => { lock (accounts.Lock) c.Reply(r, Protect(q.protect, State(c))); });
			d.Block(31, 2, (r, c) => {
				lock (accounts.Lock) {
					Account a = c.State as Account;
					QiYuState st = a.school.qiyu;
					if (st.protectState != 1) { c.Fault(r, 500, NoProtect); return; }
					bool win = Battle(r, c, a, q.protect.enemy);
					if (win) { st.drives++; st.protectState = 2; }
					c.Push(31, new WireWriter().Byte(1).Bytes(Protect(q.protect, st)).ToArray());
				}
			});
			d.Block(31, 3, (r, c) => {
				lock (accounts.Lock) {
					QiYuState st = State(c);
					if (st.protectState != 2) { c.Fault(r, 500, NoProtect); return; }
					foreach (QiYuGoods g in q.protect.awards) AddGoods(c, g.id, g.num);
					st.protectState = st.drives < q.protect.maxDrives ? 1 : 3;
					c.Reply(r, new byte[0]);
					c.Push(31, new WireWriter().Byte(1).Bytes(Protect(q.protect, st)).ToArray());
				}
			});
			// [44][2 UTF id] recharge gift open: bool,QyGiftInfo (UTF id,long seconds left,long paid total,byte n×(byte index,int item,int money,byte flag 0 short|1 can take|2 taken))
			// [44][3 UTF id,byte index] take: bool,byte index,byte flag
			d.Block(44, 2, (r, c) => {
				string id = r.Fields.UTF();
				lock (accounts.Lock) {
					QiYuState st = State(c);
					WireWriter w = new WireWriter().Bool(true).UTF(id).Long(q.gift.seconds).Long(Paid(st)).Byte(q.gift.tiers.Count);
					foreach (QiYuGiftTier t in q.gift.tiers) w.Byte(t.index).Int(t.id).Int(t.money).Byte(GiftFlag(st, t));
					c.Reply(r, w.ToArray());
				}
			});
			d.Block(44, 3, (r, c) => {
				r.Fields.UTF();
				int index = r.Fields.Byte();
				lock (accounts.Lock) {
					QiYuState st = State(c);
					QiYuGiftTier t = q.gift.tiers.Find(x => x.index == index);
					if (t == null || GiftFlag(st, t) != 1) { c.Fault(r, 500, RechargeTooLow); return; }
					st.giftsTaken.Add(index);
					AddGoods(c, t.id, 1);
					c.Reply(r, new WireWriter().Bool(true).Byte(index).Byte(GiftFlag(st, t)).ToArray());
				}
			});
			// [44][4] recharge ranking: byte n×(byte place,int roleId,UTF name,byte vip,long paid) the accounts that paid, most first;
			// byte m×(int place,int gold,int gift goods) the data's rank awards
			d.Block(44, 4, (r, c) => {
				lock (accounts.Lock) {
					List<Account> paid = accounts.accounts.FindAll(x => x.school != null && Paid(x.school.qiyu) > 0);
					paid.Sort((x, y) => Paid(y.school.qiyu).CompareTo(Paid(x.school.qiyu)));
					WireWriter w = new WireWriter().Byte(paid.Count);
					for (int i = 0; i < paid.Count; i++)
						w.Byte(i + 1).Int(paid[i].roleId).UTF(paid[i].school.campName).Byte(paid[i].school.vipLvl).Long(Paid(paid[i].school.qiyu));
					w.Byte(q.gift.rankAwards.Count);
					foreach (QiYuRankAward x in q.gift.rankAwards) w.Int(x.index).Int(x.gold).Int(x.giftId);
					c.Reply(r, w.ToArray());
				}
			});
			// [45][1] Dashe open, [45][3] refresh (free ones first, then yuanbao): QyDasheInfo; [45][2] join the open one: the BATTLE block, its awards
			// when won (one each, ↓16/1), then ↓45/4 QyDasheInfo
			d.Block(45, 1, (r, c) => { lock (accounts.Lock) c.Reply(r, Dashe(q.dashe, State(c))); });
			d.Block(45, 3, (r, c) => {
				lock (accounts.Lock) {
					School s = (c.State as Account).school;
					QiYuState st = s.qiyu;
					if (st.dasheRefreshed >= q.dashe.freeRefresh) {
						if (s.yuanBao < q.dashe.cost) { c.Fault(r, 500, NotEnoughYuanBao); return; }
						s.yuanBao -= q.dashe.cost;
						c.Push(13, new WireWriter().Byte(8).Long(s.yuanBao).ToArray());
					}
					st.dasheRefreshed++;
					st.dasheBoard = (st.dasheBoard + 1) % q.dashe.boards.Count;
					c.Reply(r, Dashe(q.dashe, st));
				}
			});
			d.Block(45, 2, (r, c) => {
				lock (accounts.Lock) {
					Account a = c.State as Account;
					QiYuState st = a.school.qiyu;
					if (st.dasheJoined >= q.dashe.joins) { c.Fault(r, 500, NoDasheJoins); return; }
					st.dasheJoined++;
					if (Battle(r, c, a, q.dashe.enemy))
						foreach (QiYuFuben f in q.dashe.boards[st.dasheBoard]) if (f.open) foreach (int id in f.awards) AddGoods(c, id, 1);
					c.Push(45, new WireWriter().Byte(4).Bytes(Dashe(q.dashe, st)).ToArray());
				}
			});
		}

		// A fight of the school's disciple against the data's enemy, hit after hit, replied as the BATTLE block (no awards); true when won.
		static bool Battle(Request r, Connection c, Account a, QiYuFighter e, int turns = 10)
		{
			Disciple dz = a.school.disciples.Find(x => x.loc > 0);
			WireWriter w = new WireWriter();
			w.UTF(a.school.campName).Byte(1).Int(dz.id).UTF(dz.id.ToString()).UTF(dz.id.ToString()).Byte(0).Int(dz.qiXue).Int(dz.qiXue).UTF("").UTF("");
			w.UTF("").Byte(1).Int(e.id).UTF(e.id.ToString()).UTF(e.name).Byte(0).Int(e.hp).Int(e.hp).UTF("").UTF("");
			int hp = e.hp, turn = 0;
			while (hp > 0 && turn < turns) {
				hp -= e.damage;
				w.Byte(++turn).Byte(1).Int(0).Bool(false).Int(0).Byte(1).Int(100).Short(0).Int(e.damage).Short(0).Int(0); // position 0 hits position 100 (the right side)
			}
			w.Byte(-1);
			w.Bool(hp <= 0).Byte(hp <= 0 ? 3 : 0).Int(0).Bool(false).Int(0).Int(0).Byte(0).Byte(0).Int(0);
			c.Reply(r, w.ToArray());
			return hp <= 0;
		}

		// GoodsConfigData's 元宝 and 银币: given, they raise the school's yuanbao (↓13/8) and silver (↓13/9) instead of going to the bag
		public const int YuanBaoItem = 13000001, SilverItem = 13000002;

		// Goods given: into the bag (↓16/1 short loc,int id,short num), or yuanbao or silver.
		public static void AddGoods(Connection c, int id, int num)
		{
			School s = (c.State as Account).school;
			if (id == YuanBaoItem) { s.yuanBao += num; c.Push(13, new WireWriter().Byte(8).Long(s.yuanBao).ToArray()); return; }
			if (id == SilverItem) { s.money += num; c.Push(13, new WireWriter().Byte(9).Long(s.money).ToArray()); return; }
			BagReplies.Add(c, s, id, num);
		}

		// QyProtectInfo: byte state,byte drives,int item1,int num1,int item2,int num2
		static byte[] Protect(QiYuProtect p, QiYuState st)
		{
			WireWriter w = new WireWriter().Byte(st.protectState).Byte(st.drives);
			for (int i = 0; i < 2; i++) w.Int(i < p.awards.Count ? p.awards[i].id : 0).Int(i < p.awards.Count ? p.awards[i].num : 0);
			return w.ToArray();
		}

		static long Paid(QiYuState st)
		{
			long sum = 0;
			foreach (QiYuRecharge o in st.recharges) if (o.paid) sum += o.money;
			return sum;
		}

		static int GiftFlag(QiYuState st, QiYuGiftTier t)
		{
			return st.giftsTaken.Contains(t.index) ? 2 : Paid(st) >= t.money ? 1 : 0;
		}

		// QyDasheInfo: byte joins left,byte free refreshes left,int refresh cost,byte n×(int id,bool open[,byte k×int award])
		static byte[] Dashe(QiYuDashe ds, QiYuState st)
		{
			List<QiYuFuben> board = ds.boards[st.dasheBoard];
			WireWriter w = new WireWriter().Byte(ds.joins - st.dasheJoined).Byte(System.Math.Max(0, ds.freeRefresh - st.dasheRefreshed)).Int(ds.cost).Byte(board.Count);
			foreach (QiYuFuben f in board) {
				w.Int(f.id).Bool(f.open);
				if (f.open) { w.Byte(f.awards.Count); foreach (int id in f.awards) w.Int(id); }
			}
			return w.ToArray();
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

		// The next position of the data's draw order; its goods are given (AddGoods).
		static int Draw(Connection c, QiYuChouJiang cj)
		{
			Account a = c.State as Account;
			int pos = cj.draws[a.school.qiyu.drawn++ % cj.draws.Count];
			QiYuGoods g = cj.pool.Find(x => x.pos == pos);
			AddGoods(c, g.id, g.num);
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

		// The main UI's Bubai entry ([46][1], ↓46/11)
		static WireWriter Entry(WireWriter w, QiYuBoss b, QiYuState st)
		{
			bool open = st.bossDamage < b.maxHp;
			return w.Int(b.bossId).Bool(open).Int(open ? b.seconds : b.nextSeconds);
		}

		// QyStateChanged: int attack wait (seconds),int cheer cost (0 none left),int full cheer cost,int yuanbao used,int shengwang added,int attacks
		static WireWriter BossState(WireWriter w, QiYuBoss b, QiYuState st)
		{
			long wait = st.lastAttack == 0 ? 0 : System.Math.Max(0, st.lastAttack + b.reviveWait - System.DateTimeOffset.UtcNow.ToUnixTimeSeconds());
			bool more = st.cheered < b.cheers;
			return w.Int((int)wait).Int(more ? b.cheerCost + st.cheered : 0).Int(more ? b.fullCheerCost : 0).Int(st.bossYuanBao).Int(0).Int(st.attacks);
		}

		// Spends yuanbao on the boss (↓13/8); false when the school has too few.
		static bool Spend(Connection c, int cost)
		{
			School s = (c.State as Account).school;
			if (s.yuanBao < cost) return false;
			s.yuanBao -= cost;
			s.qiyu.bossYuanBao += cost;
			c.Push(13, new WireWriter().Byte(8).Long(s.yuanBao).ToArray());
			return true;
		}

		// QyBubaiPaihang: byte index,UTF name,long damage,int damage per 10000 of the boss,int yuanshen
		static byte[] Rank(Connection c, QiYuBoss b)
		{
			Account a = c.State as Account;
			QiYuState st = a.school.qiyu;
			if (st.bossDamage == 0) return new WireWriter().Byte(0).ToArray();
			return new WireWriter().Byte(1).Byte(1).UTF(a.school.campName).Long(st.bossDamage).Int((int)(st.bossDamage * 10000 / b.maxHp)).Int(0).ToArray();
		}
	}
}
