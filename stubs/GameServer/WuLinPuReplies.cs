// Stand-in for the game's servers, written for this project: the collection book (WuLinPu), answered from the account's
// entries in accounts.json (school.wuLinPu).
namespace StandIn
{
	// One entry the school has collected: tag 1 disciple, 2 equipment, 3 skill, 4 formation (zhenfa); id from the config tables.
	public class WuLinPuEntry
	{
		public int tag { get; set; }
		public int id { get; set; }
	}

	public static class WuLinPuReplies
	{
		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			// [27][1] the book -> short n x (byte tag; int id)
			s.GameServer.Dispatch.Block(27, 1, (r, c) => {
				School school = (c.State as Account)?.school;
				lock (accounts.Lock) {
					if (school == null) { c.Fault(r, 500, "MeiDiZi"); return; }
					WireWriter w = new WireWriter().Short(school.wuLinPu.Count);
					foreach (WuLinPuEntry e in school.wuLinPu) w.Byte(e.tag).Int(e.id);
					c.Reply(r, w.ToArray());
				}
			});
		}
	}
}
