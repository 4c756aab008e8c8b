// Stand-in for the game's servers, written for this project: the store (goods, gifts, recruit hall, the yuanshen exchange), VIP gifts, the recharge list,
// recharge orders and the month card. Recharge is real money: an order is only ever made here and stays unpaid; MarkPaid, called by a
// test and nothing else, marks one paid.
using System;
using System.Collections.Generic;

namespace StandIn
{
	// A store or gift entry (SC_LBGoodsVO): spId is its ShopConfigData id; num how many of goodsId one buy gives; price in yuanbao,
	// discount the lower price (0 none); limit how many times the account may buy it (-1 no limit); buyType its LBTimeEnum, buyLimit the level it needs.
	public class ShopItem
	{
		public int spId { get; set; }
		public int goodsId { get; set; }
		public int num { get; set; } = 1;
		public int label { get; set; }
		public int price { get; set; }
		public int discount { get; set; }
		public int limit { get; set; } = -1;
		public int buyType { get; set; }
		public int buyLimit { get; set; }
	}

	// The recruit hall: the yuanbao price of each of the three draws, free draws of the first a day, the wait after a free second
	// or third draw (seconds), the luck each draw adds, and the disciples the draws give in turn (soul stones when already in the school).
	public class RecruitRule
	{
		public List<int> prices { get; set; } = new List<int>();
		public int freePerDay { get; set; }
		public List<int> waits { get; set; } = new List<int>();
		public int luck { get; set; }
		public List<HunPo> draws { get; set; } = new List<HunPo>();
	}

	// A VIP level: the recharge total (yuanbao) it needs, its gift (a goods id) and the gift's prices.
	public class VipLevel
	{
		public int lv { get; set; }
		public int gold { get; set; }
		public int box { get; set; }
		public int yuanJia { get; set; }
		public int teJia { get; set; }
	}

	// A recharge offer: the yuanbao it gives, its price in yuan (text), and whether it is the month card.
	public class Recharge
	{
		public int id { get; set; }
		public string name { get; set; } = "";
		public int yuanBao { get; set; }
		public string money { get; set; } = "";
		public bool yueka { get; set; }
	}

	public class StoreData
	{
		public List<ShopItem> shop { get; set; } = new List<ShopItem>();
		public List<ShopItem> gifts { get; set; } = new List<ShopItem>();
		public List<ShopItem> yuanShen { get; set; } = new List<ShopItem>(); // the Bubai yuanshen exchange: price in yuanshen
		public RecruitRule recruit { get; set; } = new RecruitRule();
		public List<VipLevel> vip { get; set; } = new List<VipLevel>();
		public List<Recharge> recharge { get; set; } = new List<Recharge>();
	}

	public class Order
	{
		public string no { get; set; }
		public int rechargeId { get; set; }
		public bool paid { get; set; }
	}

	// The account's side: gifts bought (spId, times), VIP gifts bought (levels), recharge total, month card, orders, recruit draws.
	public class StoreState
	{
		public List<Goods> bought { get; set; } = new List<Goods>();
		public List<int> vipGifts { get; set; } = new List<int>();
		public int chongZhiGold { get; set; }
		public bool yueka { get; set; }
		public List<Order> orders { get; set; } = new List<Order>();
		public int freeUsed { get; set; }
		public List<long> freeAt { get; set; } = new List<long> { 0, 0, 0 };
		public int luck { get; set; }
		public int drawn { get; set; }
	}

	public static class StoreReplies
	{
		// Text ids of 005_Game/Resources/config/LanguageConfigData.txt.
		public const string NotEnoughYuanBao = "ShangChengYuanBaoBuZu";
		public const string NoGoods = "ShangPinBuCunZai";
		public const string NotFree = "MianFeiCiShuBuZu";
		public const string NotEnoughYuanShen = "YuanShenBuZu";

		// The VIP table SchoolWriter writes at login (the file's store.vip).
		static List<VipLevel> vipTable = new List<VipLevel>();

		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			StoreData data = accounts.store;
			vipTable = data.vip;
			StandInServer gs = s.GameServer;
			// [18][1] the store, [18][2] the gifts -> byte n x SC_LBGoodsVO: byte type; int spId; int goodsId; int count in the bag;
			// byte num; byte label; byte 1 (yuanbao); short price; bool discounted [short price]; byte limit; byte buyType [byte buyLimit]
			// (a gift bought up shows buyType 3)
			for (int t = 1; t <= 2; t++) {
				List<ShopItem> list = t == 1 ? data.shop : data.gifts;
				int type = t;
				gs.Dispatch.Block(18, t, (r, c) => {
					School school = (c.State as Account)?.school;
					lock (accounts.Lock) {
						WireWriter w = new WireWriter().Byte(list.Count);
						foreach (ShopItem i in list) {
							int buyType = i.limit >= 0 && Bought(school, i.spId) >= i.limit ? 3 : i.buyType;
							w.Byte(type).Int(i.spId).Int(i.goodsId).Int(Count(school, i.goodsId)).Byte(i.num).Byte(i.label).Byte(1).Short(i.price).Bool(i.discount > 0);
							if (i.discount > 0) w.Short(i.discount);
							w.Byte(i.limit).Byte(buyType);
							if (buyType == 1 || buyType == 2) w.Byte(i.buyLimit);
						}
						c.Reply(r, w.ToArray());
					}
				});
			}
			// [18][6] the yuanshen exchange -> byte n x SC_LBGoodsVO (bytesDuiHuanRead): byte 6; int spId; int goodsId; int count in the bag;
			// byte num; byte label; byte 2 (yuanshen); int price; bool false; byte limit; byte left; byte 1 (none left: not now); byte buyType [byte buyLimit]
			gs.Dispatch.Block(18, 6, (r, c) => {
				School school = (c.State as Account)?.school;
				lock (accounts.Lock) {
					WireWriter w = new WireWriter().Byte(data.yuanShen.Count);
					foreach (ShopItem i in data.yuanShen) {
						w.Byte(6).Int(i.spId).Int(i.goodsId).Int(Count(school, i.goodsId)).Byte(i.num).Byte(i.label).Byte(2).Int(i.price).Bool(false)
							.Byte(i.limit).Byte(i.limit < 0 ? -1 : i.limit - Bought(school, i.spId)).Byte(1).Byte(i.buyType);
						if (i.buyType == 1 || i.buyType == 2) w.Byte(i.buyLimit);
					}
					c.Reply(r, w.ToArray());
				}
			});
			// [18][3 int spId, int num] buy: yuanbao taken, the goods added -> int spId; int its count in the bag now;
			// pushes ↓13/8 the yuanbao left and ↓16/1 the goods. A yuanshen exchange takes yuanshen (↓13/27) and adds byte left to the reply
			gs.Dispatch.Block(18, 3, (r, c) => {
				School school = (c.State as Account)?.school;
				int spId = r.Fields.Int(), num = r.Fields.Int();
				lock (accounts.Lock) {
					ShopItem i = data.shop.Find(x => x.spId == spId) ?? data.gifts.Find(x => x.spId == spId);
					ShopItem ys = i == null ? data.yuanShen.Find(x => x.spId == spId) : null;
					if (ys != null && school != null && num > 0 && (ys.limit < 0 || Bought(school, spId) + num <= ys.limit)) {
						if (school.yuanShen < ys.price * num) { c.Fault(r, 500, NotEnoughYuanShen); return; }
						school.yuanShen -= ys.price * num;
						c.Push(13, new WireWriter().Byte(27).Long(school.yuanShen).ToArray());
						BagReplies.Add(c, school, ys.goodsId, ys.num * num);
						int left = ys.limit < 0 ? -1 : ys.limit - AddBought(school, spId, num);
						WireWriter w = new WireWriter().Int(spId).Int(Count(school, ys.goodsId)).Byte(left);
						if (left <= 0) w.Int(0);
						c.Reply(r, w.ToArray());
						return;
					}
					if (school == null || i == null || num <= 0 || (i.limit >= 0 && Bought(school, spId) + num > i.limit)) { c.Fault(r, 500, NoGoods); return; }
					int cost = (i.discount > 0 ? i.discount : i.price) * num;
					if (school.yuanBao < cost) { c.Fault(r, 500, NotEnoughYuanBao); return; }
					school.yuanBao -= cost;
					c.Push(13, new WireWriter().Byte(8).Long(school.yuanBao).ToArray());
					BagReplies.Add(c, school, i.goodsId, i.num * num);
					AddBought(school, spId, num);
					c.Reply(r, new WireWriter().Int(spId).Int(Count(school, i.goodsId)).ToArray());
				}
			});
			// [18][4] the recruit hall -> int wait1; short price1 [byte free left; byte free a day, when wait1 <= 0]; int wait2; short price2;
			// int wait3; short price3; int luck
			gs.Dispatch.Block(18, 4, (r, c) => {
				School school = (c.State as Account)?.school;
				lock (accounts.Lock) {
					if (school == null) { c.Fault(r, 500, NoGoods); return; }
					RecruitRule rule = data.recruit;
					WireWriter w = new WireWriter().Int(Wait(school, rule, 1)).Short(rule.prices[0]);
					if (Wait(school, rule, 1) <= 0) w.Byte(rule.freePerDay - school.store.freeUsed).Byte(rule.freePerDay);
					w.Int(Wait(school, rule, 2)).Short(rule.prices[1]).Int(Wait(school, rule, 3)).Short(rule.prices[2]).Int(school.store.luck);
					c.Reply(r, w.ToArray());
				}
			});
			// [18][5 byte type, bool pay] a draw, free or for yuanbao (↓13/8) -> int disciple; bool new [int soul stones given; int stones now];
			// int wait; [byte free left; byte free a day, for type 1 when wait <= 0]; int luck. A new disciple comes with ↓13/17, stones with ↓13/18.
			// The draws go in the data's order, but a disciple of it the school does not hold yet is drawn first.
			gs.Dispatch.Block(18, 5, (r, c) => {
				School school = (c.State as Account)?.school;
				int type = r.Fields.Byte();
				bool pay = r.Fields.Bool();
				lock (accounts.Lock) {
					RecruitRule rule = data.recruit;
					if (school == null || type < 1 || type > 3 || rule.draws.Count == 0) { c.Fault(r, 500, NoGoods); return; }
					StoreState st = school.store;
					if (pay) {
						if (school.yuanBao < rule.prices[type - 1]) { c.Fault(r, 500, NotEnoughYuanBao); return; }
						school.yuanBao -= rule.prices[type - 1];
						c.Push(13, new WireWriter().Byte(8).Long(school.yuanBao).ToArray());
					} else {
						if (Wait(school, rule, type) > 0) { c.Fault(r, 500, NotFree); return; }
						if (type == 1) st.freeUsed++;
						else st.freeAt[type - 1] = Now() + rule.waits[type - 1];
					}
					HunPo draw = rule.draws[st.drawn++ % rule.draws.Count];
					draw = rule.draws.Find(h => !school.disciples.Exists(d => d.id == h.id)) ?? draw;
					st.luck += rule.luck;
					WireWriter w = new WireWriter().Int(draw.id);
					if (!school.disciples.Exists(d => d.id == draw.id)) {
						Disciple d = Accounts.Copy(accounts.newDisciple);
						d.id = draw.id;
						d.loc = 0;
						school.disciples.Add(d);
						WireWriter add = new WireWriter().Byte(17).Byte(1);
						SchoolWriter.Disciple(add, school, d);
						c.Push(13, add.ToArray());
						w.Bool(true);
					} else {
						HunPo hp = school.hunpo.Find(h => h.id == draw.id);
						if (hp == null) school.hunpo.Add(hp = new HunPo { id = draw.id });
						hp.num += draw.num;
						c.Push(13, new WireWriter().Byte(18).Byte(1).Int(hp.id).Int(hp.num).ToArray());
						w.Bool(false).Int(draw.num).Int(hp.num);
					}
					int wait = Wait(school, rule, type);
					w.Int(wait);
					if (type == 1 && wait <= 0) w.Byte(rule.freePerDay - st.freeUsed).Byte(rule.freePerDay);
					c.Reply(r, w.Int(st.luck).ToArray());
				}
			});
			// [13][6 byte lv] (plain) buy the VIP gift of a level reached: yuanbao taken (↓13/8), the gift added (↓16/1), ↓13/5 the VIP state
			gs.Dispatch.Plain(13, 6, (r, c) => {
				School school = (c.State as Account)?.school;
				int lv = r.Fields.Byte();
				lock (accounts.Lock) {
					VipLevel v = data.vip.Find(x => x.lv == lv);
					if (school == null || v == null || lv > school.vipLvl || school.store.vipGifts.Contains(lv) || school.yuanBao < v.teJia) return;
					school.yuanBao -= v.teJia;
					school.store.vipGifts.Add(lv);
					c.Push(13, new WireWriter().Byte(8).Long(school.yuanBao).ToArray());
					BagReplies.Add(c, school, v.box, 1);
					c.Push(13, Vip(new WireWriter().Byte(5), school).Byte(school.hasChickenNum).Byte(school.hasYuanQiDanNum).ToArray());
				}
			});
			// [32][1] the recharge list -> short n x (int id; UTF name; int yuanbao; UTF price in yuan)
			gs.Dispatch.Block(32, 1, (r, c) => {
				WireWriter w = new WireWriter().Short(data.recharge.Count);
				foreach (Recharge x in data.recharge) w.Int(x.id).UTF(x.name).Int(x.yuanBao).UTF(x.money);
				c.Reply(r, w.ToArray());
			});
			// [32][2 int id, int num] an order for a recharge, kept unpaid -> SC_ChongZhiVO: UTF order; UTF id; int num; UTF name; UTF price; UTF ""
			// (order "-1" for an unknown offer)
			gs.Dispatch.Block(32, 2, (r, c) => {
				School school = (c.State as Account)?.school;
				int id = r.Fields.Int(), num = r.Fields.Int();
				lock (accounts.Lock) {
					Recharge x = data.recharge.Find(e => e.id == id);
					if (school == null || x == null) { c.Reply(r, new WireWriter().UTF("-1").UTF(id.ToString()).Int(num).UTF("").UTF("").UTF("").ToArray()); return; }
					Order o = new Order { no = (c.State as Account).roleId + "-" + (school.store.orders.Count + 1), rechargeId = id };
					school.store.orders.Add(o);
					c.Reply(r, new WireWriter().UTF(o.no).UTF(id.ToString()).Int(num).UTF(x.name).UTF(x.money).UTF("").ToArray());
				}
			});
			// [44][1] the month card -> bool has it
			gs.Dispatch.Block(44, 1, (r, c) => {
				School school = (c.State as Account)?.school;
				lock (accounts.Lock) c.Reply(r, new WireWriter().Bool(school != null && school.store.yueka).ToArray());
			});
		}

		// Only a test calls this: the order is paid; its yuanbao and recharge total are added, the VIP level follows the file's table,
		// a month card offer gives the card; pushes ↓13/8 and ↓13/5 to the account's links. False when there is no such unpaid order.
		public static bool MarkPaid(StandIns s, string orderNo)
		{
			Accounts accounts = s.Accounts;
			lock (accounts.Lock) {
				Account a = accounts.accounts.Find(x => x.school != null && x.school.store.orders.Exists(o => o.no == orderNo && !o.paid));
				if (a == null) return false;
				School school = a.school;
				Order order = school.store.orders.Find(o => o.no == orderNo);
				Recharge x = accounts.store.recharge.Find(e => e.id == order.rechargeId);
				order.paid = true;
				school.yuanBao += x.yuanBao;
				school.store.chongZhiGold += x.yuanBao;
				school.store.yueka |= x.yueka;
				foreach (VipLevel v in accounts.store.vip) if (v.gold <= school.store.chongZhiGold && v.lv > school.vipLvl) school.vipLvl = v.lv;
				foreach (Connection c in s.GameServer.Connections()) {
					if (c.State != a) continue;
					c.Push(13, new WireWriter().Byte(8).Long(school.yuanBao).ToArray());
					c.Push(13, Vip(new WireWriter().Byte(5), school).Byte(school.hasChickenNum).Byte(school.hasYuanQiDanNum).ToArray());
				}
				return true;
			}
		}

		// byte vipLvl; int recharged; int still needed for the next level; byte n x VipInfoVO (byte lv; int gold; int box; int price; int
		// special price; byte gift: 0 level not reached, 1 can buy, 2 bought)
		public static WireWriter Vip(WireWriter w, School s)
		{
			VipLevel next = vipTable.Find(v => v.lv == s.vipLvl + 1);
			w.Byte(s.vipLvl).Int(s.store.chongZhiGold).Int(next == null ? 0 : Math.Max(0, next.gold - s.store.chongZhiGold)).Byte(vipTable.Count);
			foreach (VipLevel v in vipTable)
				w.Byte(v.lv).Int(v.gold).Int(v.box).Int(v.yuanJia).Int(v.teJia).Byte(v.lv > s.vipLvl ? 0 : s.store.vipGifts.Contains(v.lv) ? 2 : 1);
			return w;
		}

		// Goods added to the bag: ↓16/1 short loc (place in the list); int id; short num
		static int Count(School s, int goodsId)
		{
			Goods g = s == null ? null : s.goods.Find(x => x.id == goodsId);
			return g == null ? 0 : g.num;
		}

		static int Bought(School s, int spId)
		{
			Goods b = s == null ? null : s.store.bought.Find(x => x.id == spId);
			return b == null ? 0 : b.num;
		}

		// num more bought of spId; how many are bought now
		static int AddBought(School s, int spId, int num)
		{
			Goods b = s.store.bought.Find(x => x.id == spId);
			if (b == null) s.store.bought.Add(b = new Goods { id = spId });
			return b.num += num;
		}

		// Seconds until a draw is free again: the first when its free draws of the day are used up (until midnight UTC), the others after their wait.
		static int Wait(School s, RecruitRule rule, int type)
		{
			if (type == 1) return s.store.freeUsed < rule.freePerDay ? 0 : (int)(86400 - Now() % 86400);
			return (int)Math.Max(0, s.store.freeAt[type - 1] - Now());
		}

		static long Now() { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
	}
}
