// Stand-in for the game's servers, written for this project: the new-player guide: each step the player did is kept.
namespace StandIn
{
	public static class GuideReplies
	{
		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			StandInServer gs = s.GameServer;
			// [29][1] a guide step done, sent plain: [byte index]; the school's guide marks step index done (written back at login)
			gs.Dispatch.Plain(29, 1, (r, c) => {
				Account a = c.State as Account;
				int index = r.Fields.Byte();
				gs.Log("guide step " + index + " done by " + (a == null ? "?" : a.name));
				if (a == null || a.school == null || index < 1) return;
				lock (accounts.Lock) {
					while (a.school.guide.Count < index) a.school.guide.Add(0);
					a.school.guide[index - 1] = 1;
				}
			});
		}
	}
}
