// Stand-in for the game's servers, written for this project: the school panel: its times and the change of name.
namespace StandIn
{
	public static class SchoolReplies
	{
		// A text id of 005_Game/Resources/config/LanguageConfigData.txt ("物品不足").
		public const string GoodsNotEnough = "error_goods_not_enough";

		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			// [6][5] the school panel opened -> OpenSchoolInfoResponse: int nextTiLi; int allTiLi; int nextYuanQi; int allYuanQi
			// (seconds to the next point and to full, as the login's school gives them)
			s.GameServer.Dispatch.Block(6, 5, (r, c) => {
				Account a = c.State as Account;
				if (a == null || a.school == null) { c.Fault(r, 500, LoginReplies.LoginFailed); return; }
				lock (accounts.Lock) c.Reply(r, new WireWriter().Int(0).Int(a.school.allTiLi).Int(0).Int(a.school.allYuanQi).ToArray());
			});
			// [16][2] change the name with a goods (更名令): [int goodsId][short loc][UTF name] -> ChangeNameResponse (empty),
			// after the pushes [16][1] the goods left and [13][25] UTF the new name
			s.GameServer.Dispatch.Block(16, 2, (r, c) => {
				Account a = c.State as Account;
				int id = r.Fields.Int(), loc = r.Fields.Short();
				string name = r.Fields.UTF();
				lock (accounts.Lock) {
					Goods g = a == null || a.school == null ? null : a.school.goods.Find(x => x.id == id && x.num > 0);
					if (g == null) { c.Fault(r, 500, GoodsNotEnough); return; }
					g.num--;
					GoodsChanged(c, a.school, g, loc);
					a.school.campName = name;
					c.Push(13, new WireWriter().Byte(25).UTF(name).ToArray());
					c.Reply(r);
				}
			});
		}

		// Push [16][1] GoodsVO (short loc; int id; short num): the bag's goods at loc now; a goods used up leaves the bag.
		public static void GoodsChanged(Connection c, School s, Goods g, int loc)
		{
			if (g.num <= 0) s.goods.Remove(g);
			c.Push(16, new WireWriter().Byte(1).Short(loc).Int(g.id).Short(g.num).ToArray());
		}
	}
}
