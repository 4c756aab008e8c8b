// Stand-in for the game's servers, written for this project: listens on 127.0.0.1, answers the handshake and the ping, dispatches the rest.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandIn
{
	public class StandInServer
	{
		// Must equal the game's NetClient.DEFAULT_CODEKEY: the key pushed at the handshake is coded with it.
		public const string DefaultCodeKey = "hurdgame";
		// The link's key (ASCII, so that coded it is still ASCII and travels as UTF).
		public const string LinkKey = "standin-link-key";

		public const int HandshakeModule = 5;
		public const int CodeKitService = 3;
		public const int PingModule = 1;

		public readonly string Name;
		public readonly Dispatch Dispatch = new Dispatch();
		public bool Quiet;

		private readonly int wantedPort;
		private TcpListener listener;
		private Thread acceptThread;
		private readonly List<Connection> connections = new List<Connection>();
		private volatile bool running;

		public StandInServer(string name, int port)
		{
			Name = name;
			wantedPort = port;
			// handshake [5] -> push [3][UTF key coded with the default key]
			Dispatch.Plain(HandshakeModule, Dispatch.NoCmd, (r, c) => c.Push(CodeKitService, new WireWriter().UTF(Coding(LinkKey, DefaultCodeKey)).ToArray()));
			// ping [1][int id] -> [0][int id][short 200]
			Dispatch.Block(PingModule, Dispatch.NoCmd, (r, c) => c.Reply(r));
		}

		// The port bound (the one asked for, or the free one chosen when 0 was asked).
		public int Port { get; private set; }

		public void Start()
		{
			listener = new TcpListener(IPAddress.Loopback, wantedPort);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			running = true;
			acceptThread = new Thread(Accept) { IsBackground = true, Name = Name + " accept" };
			acceptThread.Start();
			Log("listening on 127.0.0.1:" + Port);
		}

		public void Stop()
		{
			running = false;
			if (listener != null) listener.Stop();
			List<Connection> all;
			lock (connections) all = new List<Connection>(connections);
			foreach (Connection c in all) c.Shutdown();
			foreach (Connection c in all) c.Join(2000);
			Log("stopped");
		}

		private void Accept()
		{
			while (running) {
				Socket s;
				try {
					s = listener.AcceptSocket();
				} catch (Exception) {
					break;
				}
				Connection c = new Connection(s, this);
				lock (connections) connections.Add(c);
				c.Start();
			}
		}

		internal void Remove(Connection c)
		{
			lock (connections) connections.Remove(c);
		}

		// The links open now.
		public List<Connection> Connections()
		{
			lock (connections) return new List<Connection>(connections);
		}

		// Every open link goes silent (new links are answered as usual).
		public void Mute()
		{
			foreach (Connection c in Connections()) c.Muted = true;
		}

		internal void Handle(byte[] payload, Connection c)
		{
			if (c.Muted) return;
			Request r;
			Handler h = Dispatch.Find(payload, out r);
			if (h == null) {
				Log("no handler for " + Describe(payload));
				return;
			}
			try {
				h(r, c);
			} catch (Exception e) {
				Log("handler of " + Describe(payload) + " failed: " + e.Message);
			}
		}

		// The symmetric coding of the game's DefaultCodeKit: XOR cycling over the key's bytes.
		public static string Coding(string text, string key)
		{
			byte[] b = Encoding.UTF8.GetBytes(text);
			byte[] k = Encoding.UTF8.GetBytes(key);
			for (int i = 0; i < b.Length; i++) b[i] ^= k[i % k.Length];
			return Encoding.UTF8.GetString(b);
		}

		internal void Log(string message)
		{
			if (!Quiet) Console.WriteLine("[" + Name + "] " + message);
		}

		private static string Describe(byte[] payload)
		{
			int n = Math.Min(payload.Length, 12);
			return "[" + BitConverter.ToString(payload, 0, n) + (payload.Length > n ? "-..." : "") + "]";
		}
	}
}
