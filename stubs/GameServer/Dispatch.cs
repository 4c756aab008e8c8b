// Stand-in for the game's servers, written for this project: the table (module, cmd) -> handler that answers the game's requests.
using System.Collections.Generic;

namespace StandIn
{
	// One request as the game sends it. Blocking (sendBlock): [module][int id][cmd][fields]; plain (send): [module][cmd][fields].
	// Cmd is NoCmd for requests that carry none (the ping [1][int id], the handshake [5]); Fields is positioned at the fields.
	public class Request
	{
		public int Module;
		public int Cmd;
		public int Id;
		public bool Block;
		public WireReader Fields;
	}

	public delegate void Handler(Request request, Connection connection);

	public class Dispatch
	{
		public const int NoCmd = int.MinValue;

		private readonly Dictionary<(int, int), Handler> block = new Dictionary<(int, int), Handler>();
		private readonly Dictionary<(int, int), Handler> plain = new Dictionary<(int, int), Handler>();

		// A blocking request: the handler answers with Connection.Reply or Connection.Fault.
		public void Block(int module, int cmd, Handler handler) { lock (block) block[(module, cmd)] = handler; }

		// A plain request: no reply; the handler may push.
		public void Plain(int module, int cmd, Handler handler) { lock (plain) plain[(module, cmd)] = handler; }

		// Finds the handler of a frame's payload and fills the request; null when nothing answers it.
		public Handler Find(byte[] payload, out Request request)
		{
			request = null;
			if (payload.Length == 0) return null;
			int module = (sbyte)payload[0];
			Handler h;
			if (payload.Length >= 5) {
				// blocking: the request id follows the module
				int cmd = payload.Length > 5 ? (sbyte)payload[5] : NoCmd;
				lock (block) {
					if (payload.Length > 5 && block.TryGetValue((module, cmd), out h)) {
						request = Make(payload, module, cmd, true, 6);
						return h;
					}
					if (block.TryGetValue((module, NoCmd), out h)) {
						request = Make(payload, module, NoCmd, true, 5);
						return h;
					}
				}
			}
			lock (plain) {
				if (payload.Length > 1 && plain.TryGetValue((module, (sbyte)payload[1]), out h)) {
					request = Make(payload, module, (sbyte)payload[1], false, 2);
					return h;
				}
				if (plain.TryGetValue((module, NoCmd), out h)) {
					request = Make(payload, module, NoCmd, false, 1);
					return h;
				}
			}
			return null;
		}

		private static Request Make(byte[] payload, int module, int cmd, bool isBlock, int fieldsAt)
		{
			Request r = new Request { Module = module, Cmd = cmd, Block = isBlock };
			if (isBlock) r.Id = new WireReader(payload, 1).Int();
			r.Fields = new WireReader(payload, fieldsAt);
			return r;
		}
	}
}
