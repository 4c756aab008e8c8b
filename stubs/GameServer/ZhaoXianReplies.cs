// Stand-in for the game's servers, written for this project: the recruit board (ZhaoXian, module 41), answered from the
// account's state and the data file's zhaoXian.
using System;
using System.Collections.Generic;

namespace StandIn
{
	// A recruit item: its goods id and how many one recruit uses (as ZhaoXianXiaoHaoConfigData says; 元宝, 13000001: the yuanbao it costs).
	public class ZhaoXianItem
	{
		public int id { get; set; }
		public int num { get; set; } = 1;
	}

	// The board's data: the boards a refresh goes through in turn, the event board (none = closed) and its days left,
	// the yuanbao a refresh costs, the recruit items by position, the seconds until the board and the items change, the soul stones a recruit gives.
	public class ZhaoXianRule
	{
		public List<List<int>> boards { get; set; } = new List<List<int>>();
		public List<int> huoDong { get; set; } = new List<int>();
		public int huoDongDays { get; set; }
		public int refreshPrice { get; set; }
		public List<ZhaoXianItem> items { get; set; } = new List<ZhaoXianItem>();
		public int listCd { get; set; }
		public int itemCd { get; set; }
		public int hunPo { get; set; }
	}

	public static class ZhaoXianReplies
	{
		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			StandInServer gs = s.GameServer;
			// [41][1] the whole board -> as the push ↓41/6 (State)
			gs.Dispatch.Block(41, 1, (r, c) => {
				School school = (c.State as Account)?.school;
				if (school == null) { c.Fault(r, 500, "MeiDiZi"); return; }
				lock (accounts.Lock) c.Reply(r, State(accounts.zhaoXian, school, new WireWriter()).ToArray());
			});
			// [41][2] the countdowns -> int board seconds left; int items seconds left
			gs.Dispatch.Block(41, 2, (r, c) => {
				School school = (c.State as Account)?.school;
				if (school == null) { c.Fault(r, 500, "MeiDiZi"); return; }
				lock (accounts.Lock) c.Reply(r, CountDowns(accounts.zhaoXian, school, new WireWriter()).ToArray());
			});
			// [41][3] refresh for yuanbao: the next of the file's boards; pushes ↓13/8 the yuanbao left
			// -> bool true; int n x int board; int board seconds left
			gs.Dispatch.Block(41, 3, (r, c) => {
				School school = (c.State as Account)?.school;
				ZhaoXianRule rule = accounts.zhaoXian;
				lock (accounts.Lock) {
					if (school == null || rule.boards.Count == 0 || school.yuanBao < rule.refreshPrice) { c.Fault(r, 500, BagReplies.NotEnoughYuanBao); return; }
					school.yuanBao -= rule.refreshPrice;
					c.Push(13, new WireWriter().Byte(8).Long(school.yuanBao).ToArray());
					school.zhaoXianBoard = (school.zhaoXianBoard + 1) % rule.boards.Count;
					school.zhaoXianRefreshed = Now();
					WireWriter w = new WireWriter().Bool(true);
					Ids(w, Board(rule, school)).Int(rule.listCd);
					c.Reply(r, w.ToArray());
				}
			});
			// [41][4 int mode, int tag] recruit with the item at position tag (元宝: the school's yuanbao): the data's soul stones of the
			// first disciple of the board (mode 1) or the event board (2) the school lacks; pushes ↓16/1 the item's count left (or ↓13/8
			// the yuanbao) and ↓13/18 the soul stones -> bool true; int tag; int item id there now; int disciple id; int soul stones given;
			// then pushes ↓41/6 the board
			gs.Dispatch.Block(41, 4, (r, c) => {
				School school = (c.State as Account)?.school;
				ZhaoXianRule rule = accounts.zhaoXian;
				int mode = r.Fields.Int(), tag = r.Fields.Int();
				lock (accounts.Lock) {
					ZhaoXianItem item = school != null && tag >= 0 && tag < rule.items.Count ? rule.items[tag] : null;
					bool yuanBao = item != null && item.id == QiYuReplies.YuanBaoItem;
					if (yuanBao && school.yuanBao < item.num) { c.Fault(r, 500, BagReplies.NotEnoughYuanBao); return; }
					int loc = item == null || yuanBao ? -1 : school.goods.FindIndex(g => g.id == item.id);
					if (!yuanBao && (loc < 0 || school.goods[loc].num < item.num)) { c.Fault(r, 500, BagReplies.NotEnoughGoods); return; }
					int dizi = (mode == 2 ? rule.huoDong : Board(rule, school)).Find(id => !school.disciples.Exists(d => d.id == id));
					if (dizi == 0) { c.Fault(r, 500, "MeiDiZi"); return; }
					if (yuanBao) {
						school.yuanBao -= item.num;
						c.Push(13, new WireWriter().Byte(8).Long(school.yuanBao).ToArray());
					} else {
						BagReplies.Add(c, school, item.id, -item.num);
					}
					HunPo hp = school.hunpo.Find(h => h.id == dizi);
					if (hp == null) school.hunpo.Add(hp = new HunPo { id = dizi });
					hp.num += rule.hunPo;
					c.Push(13, new WireWriter().Byte(18).Byte(1).Int(dizi).Int(hp.num).ToArray());
					c.Reply(r, new WireWriter().Bool(true).Int(tag).Int(item.id).Int(dizi).Int(rule.hunPo).ToArray());
					c.Push(41, State(rule, school, new WireWriter().Byte(6)).ToArray());
				}
			});
		}

		// int n x int board; bool event open [int days; int m x int]; int k x int items; int board seconds left; int items seconds left
		static WireWriter State(ZhaoXianRule rule, School school, WireWriter w)
		{
			Ids(w, Board(rule, school));
			w.Bool(rule.huoDong.Count > 0);
			if (rule.huoDong.Count > 0) Ids(w.Int(rule.huoDongDays), rule.huoDong);
			w.Int(rule.items.Count);
			foreach (ZhaoXianItem i in rule.items) w.Int(i.id);
			return CountDowns(rule, school, w);
		}

		static WireWriter CountDowns(ZhaoXianRule rule, School school, WireWriter w)
		{
			if (school.zhaoXianRefreshed == 0) school.zhaoXianRefreshed = Now();
			int past = (int)(Now() - school.zhaoXianRefreshed);
			return w.Int(Math.Max(rule.listCd - past, 0)).Int(Math.Max(rule.itemCd - past, 0));
		}

		static List<int> Board(ZhaoXianRule rule, School school)
		{
			return rule.boards.Count == 0 ? new List<int>() : rule.boards[school.zhaoXianBoard % rule.boards.Count];
		}

		static WireWriter Ids(WireWriter w, List<int> ids)
		{
			w.Int(ids.Count);
			foreach (int id in ids) w.Int(id);
			return w;
		}

		static long Now() { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
	}
}
