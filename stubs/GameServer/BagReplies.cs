// Stand-in for the game's servers, written for this project: the bag (using goods, buying and using) and the broadcast notice.
using System.Collections.Generic;

namespace StandIn
{
	// What using one of a goods gives (a gift's money and goods as its GoodsConfigData effect1 lists them), and its price when
	// bought and used at once (yuanbao): from the data file's goodsUse.
	public class GoodsUse
	{
		public int id { get; set; }
		public int tiLi { get; set; }
		public int yuanQi { get; set; }
		public int price { get; set; }
		public long money { get; set; }
		public List<Goods> goods { get; set; } = new List<Goods>();
	}

	public static class BagReplies
	{
		// Text ids of 005_Game/Resources/config/LanguageConfigData.txt.
		public const string NotEnoughGoods = "WuPinBuZu";
		public const string NotEnoughYuanBao = "YuanBaoBuZu";
		public const string Notice = "GongGao";

		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			// [16][1] use: [int goodsId][short loc] -> UseGoodsResponse (empty); pushes ↓16/1 the goods' new count and ↓13/19 or ↓13/20
			s.GameServer.Dispatch.Block(16, 1, (r, c) => {
				Account a = c.State as Account;
				int id = r.Fields.Int(), loc = r.Fields.Short();
				lock (accounts.Lock) {
					// a goods' loc is its place in the account's list (SchoolWriter); one used up stays there with num 0
					List<Goods> goods = a == null ? null : a.school.goods;
					Goods g = goods != null && loc >= 1 && loc <= goods.Count ? goods[loc - 1] : null;
					if (g == null || g.id != id || g.num <= 0) { c.Fault(r, 500, NotEnoughGoods); return; }
					g.num--;
					c.Push(16, new WireWriter().Byte(1).Short(loc).Int(g.id).Short(g.num).ToArray());
					Apply(c, a.school, Use(accounts, id));
					c.Reply(r);
				}
			});
			// [16][3] buy and use: [int goodsId] -> BuyAndUseGoodsResponse: bool done; pushes ↓13/8 the yuanbao left and ↓13/19 or ↓13/20
			s.GameServer.Dispatch.Block(16, 3, (r, c) => {
				Account a = c.State as Account;
				int id = r.Fields.Int();
				lock (accounts.Lock) {
					GoodsUse use = Use(accounts, id);
					if (a == null || use.price <= 0 || a.school.yuanBao < use.price) { c.Fault(r, 500, NotEnoughYuanBao); return; }
					a.school.yuanBao -= use.price;
					c.Push(13, new WireWriter().Byte(8).Long(a.school.yuanBao).ToArray());
					Apply(c, a.school, use);
					c.Reply(r, new WireWriter().Bool(true).ToArray());
				}
			});
		}

		static GoodsUse Use(Accounts accounts, int id)
		{
			return accounts.goodsUse.Find(u => u.id == id) ?? new GoodsUse { id = id };
		}

		// ↓13/19 byte hasChickenNum, int tiLi, int nextTiLi, int allTiLi; ↓13/20 byte hasYuanQiDanNum, int yuanQi, int nextYuanQi, int allYuanQi
		// (a use counts against today's uses left); a gift's money ↓13/9 and goods ↓16/1
		static void Apply(Connection c, School s, GoodsUse use)
		{
			MuBiaoReplies.Reward(c, s, use.money, 0);
			Give(c, s, use.goods);
			if (use.tiLi != 0) {
				s.tiLi += use.tiLi;
				if (s.hasChickenNum > 0) s.hasChickenNum--;
				c.Push(13, new WireWriter().Byte(19).Byte(s.hasChickenNum).Int(s.tiLi).Int(0).Int(s.allTiLi).ToArray());
			}
			if (use.yuanQi != 0) {
				s.yuanQi += use.yuanQi;
				if (s.hasYuanQiDanNum > 0) s.hasYuanQiDanNum--;
				c.Push(13, new WireWriter().Byte(20).Byte(s.hasYuanQiDanNum).Int(s.yuanQi).Int(0).Int(s.allYuanQi).ToArray());
			}
		}

		// The broadcast notice, when a test asks for it: ↓28/100 short 0, UTF text id, byte 1, UTF text (LanguageKit) to every joined link.
		// Goods into the bag, each pushed as ↓16/1 (short loc; int id; short num), loc as SchoolWriter numbers the goods
		public static void Give(Connection c, School s, List<Goods> goods)
		{
			foreach (Goods g in goods) Add(c, s, g.id, g.num);
		}

		public static void Add(Connection c, School s, int id, int num)
		{
			int loc = s.goods.FindIndex(x => x.id == id);
			if (loc < 0) { s.goods.Add(new Goods { id = id }); loc = s.goods.Count - 1; }
			s.goods[loc].num += num;
			c.Push(16, new WireWriter().Byte(1).Short(loc + 1).Int(id).Short(s.goods[loc].num).ToArray());
		}

		// num of a goods out of the bag, pushed as Add does; false, and nothing taken, when the bag holds fewer
		public static bool Take(Connection c, School s, int id, int num)
		{
			Goods g = s.goods.Find(x => x.id == id);
			if (g == null || g.num < num) return false;
			Add(c, s, id, -num);
			return true;
		}

		public static void SendNotice(StandIns s, string text)
		{
			foreach (Connection c in s.GameServer.Connections())
				if (c.State is Account) c.Push(28, new WireWriter().Byte(100).Short(0).UTF(Notice).Byte(1).UTF(text).ToArray());
		}
	}
}
