using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using com.game.net;
using game.net;
using StandIn;

namespace Game.Tests.Net
{
	// A NetConnect joined to the servers' stand-in on a free loopback port, pumped as the game pumps it (update each frame).
	public sealed class NetLink : IConnectListener, IDisposable
	{
		public StandInServer Server;
		public readonly NetConnect Connect = new NetConnect();
		public readonly List<IByteBuffer> Pushes = new List<IByteBuffer>();
		public bool Opened;

		/// <summary>
		/// Started runs inside the constructor chain, before this(port), because with port 0 the
		/// real port is known only after Start.
		/// </summary>
		public NetLink(StandInServer server) : this(Started(server).Port) {
			Server = server;
		}

		// A link to whatever listens on the port.
		public NetLink(int port) {
			Connect.addListener(this);
			Connect.connect("127.0.0.1", port);
			// The constructor does not throw if the connection fails; Opened simply stays false
			// after 5 s.
			Pump(() => Opened);
		}

		static StandInServer Started(StandInServer server) {
			server.Start();
			return server;
		}

		// Calls update with short sleeps until done (at most 5 s).
		public bool Pump(Func<bool> done) {
			Stopwatch watch = Stopwatch.StartNew();
			// update delivers the callbacks on this thread. done() is checked once more at the
			// end, so callers can assert the result.
			while (!done() && watch.ElapsedMilliseconds < 5000) {
				Connect.update();
				Thread.Sleep(5);
			}
			return done();
		}

		public void Dispose() {
			Connect.close();
			// Server is null when the link was built from a bare port, because that listener
			// belongs to the caller.
			if (Server != null) {
				Server.Stop();
			}
		}

		public void connectionOpened(IConnect c) { Opened = true; }
		public void connectionClosed(IConnect c) { }
		public void connectionError(IConnect c, string msg) { }
		/// <summary>
		/// Pushes are kept in the order they arrive.
		/// </summary>
		public void messageArrived(IConnect c, IByteBuffer data) { Pushes.Add(data); }
		/// <summary>
		/// The remaining listener members are not used by the link and do nothing.
		/// </summary>
		public void connectToServer(string host, int port) { }
		public void close() { }
		public void sendBlock(IByteBuffer data, IResponse response) { }
		public void send(IByteBuffer data) { }
		public void setCodeKit(ICodeKit c) { }
		public void update() { }
		public int setConnectKey() { return 0; }
		public void setConnectKey(int key) { }
	}

	// Keeps what the reply hands to the response.
	public class Recorded : BaseResponse
	{
		public IByteBuffer Success, Fault;
		public override void onSuccess(IByteBuffer data) { Success = data; }
		public override void onFault(IByteBuffer data) { Fault = data; }
	}
}
