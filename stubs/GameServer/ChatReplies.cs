// Stand-in for the game's servers, written for this project: the world chat (module 28) and the main UI's badges, from
// accounts.json ("chat": the room's recent messages; school.badges: the badge counts pushed when the school enters the game).
using System.Collections.Generic;

namespace StandIn
{
	// One message of the world chat: who said it (role id, name, vip level) and what.
	public class ChatLine
	{
		public int roleId { get; set; }
		public string name { get; set; } = "";
		public int vip { get; set; }
		public string text { get; set; } = "";
	}

	// A badge of the main UI (JiaobiaoFrushData): its id and count.
	public class Badge
	{
		public int id { get; set; }
		public int num { get; set; }
	}

	public static class ChatReplies
	{
		const int Kept = 30; // ChatControl shows the last 30

		public static void Register(StandIns s)
		{
			Accounts accounts = s.Accounts;
			// [28][2] the recent messages (plain) -> push [28][2] byte n x (int roleId; UTF name; byte vip; UTF text)
			s.GameServer.Dispatch.Plain(28, 2, (r, c) => {
				if (!(c.State is Account)) return;
				lock (accounts.Lock) {
					WireWriter w = new WireWriter().Byte(2).Byte(accounts.chat.Count);
					foreach (ChatLine l in accounts.chat) Line(w, l);
					c.Push(28, w.ToArray());
				}
			});
			// [28][1 UTF text] say (plain) -> the room gets push [28][1] int roleId; UTF name; byte vip; UTF text
			s.GameServer.Dispatch.Plain(28, 1, (r, c) => {
				Account a = c.State as Account;
				if (a == null || a.school == null) return;
				lock (accounts.Lock) {
					ChatLine l = new ChatLine { roleId = a.roleId, name = a.school.campName, vip = a.school.vipLvl, text = r.Fields.UTF() };
					accounts.chat.Add(l);
					if (accounts.chat.Count > Kept) accounts.chat.RemoveAt(0);
					byte[] push = Line(new WireWriter().Byte(1), l).ToArray();
					foreach (Connection other in s.GameServer.Connections())
						if (other.State is Account) other.Push(28, push);
				}
			});
		}

		static WireWriter Line(WireWriter w, ChatLine l) { return w.Int(l.roleId).UTF(l.name).Byte(l.vip).UTF(l.text); }

		// push [28][20] byte n x (int id; byte num): the school's badges (sent when it enters the game)
		public static void Badges(Connection c, School s)
		{
			if (s.badges.Count == 0) return;
			WireWriter w = new WireWriter().Byte(20).Byte(s.badges.Count);
			foreach (Badge b in s.badges) w.Int(b.id).Byte(b.num);
			c.Push(28, w.ToArray());
		}
	}
}
