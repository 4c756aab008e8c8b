// Stand-in for the game's servers, written for this project: starts the login web server, the data centre and the game server on 127.0.0.1.
// usage: dotnet run --project stubs/GameServer [-- --login-port N --dc-port N --gs-port N --accounts FILE]
// A line "notice TEXT" typed on its console sends TEXT as the server notice to every game joined.
// (ports default to GameServer.settings; 0 = a free port; the accounts default to accounts.json beside the program)
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace StandIn
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Dictionary<string, string> settings = ReadSettings(Path.Combine(AppContext.BaseDirectory, "GameServer.settings"));
			int dcPort = Int(settings, "dataCenterPort", 9101);
			int gsPort = Int(settings, "gameServerPort", 9102);
			int loginPort = Int(settings, "loginPort", 9100);
			string accounts = null;
			for (int i = 0; i + 1 < args.Length; i++) {
				if (args[i] == "--dc-port") dcPort = int.Parse(args[++i]);
				else if (args[i] == "--gs-port") gsPort = int.Parse(args[++i]);
				else if (args[i] == "--login-port") loginPort = int.Parse(args[++i]);
				else if (args[i] == "--accounts") accounts = args[++i];
			}
			StandIns servers = StandIns.Start(loginPort, dcPort, gsPort, accounts, false);
			Console.WriteLine("login web server http://127.0.0.1:" + servers.HttpPort + "/, data centre 127.0.0.1:" + servers.DataCentrePort + ", game server 127.0.0.1:" + servers.GameServerPort);
			ManualResetEvent quit = new ManualResetEvent(false);
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
			Console.WriteLine("stand-in servers running; a line \"notice TEXT\" sends a server notice; Ctrl-C stops them");
			new Thread(() => {
				for (string line; (line = Console.ReadLine()) != null; )
					if (line.StartsWith("notice ")) BagReplies.SendNotice(servers, line.Substring(7));
			}) { IsBackground = true }.Start();
			quit.WaitOne();
			servers.Stop();
			return 0;
		}

		// Lines "name=value"; '#' starts a comment.
		public static Dictionary<string, string> ReadSettings(string file)
		{
			Dictionary<string, string> d = new Dictionary<string, string>();
			if (!File.Exists(file)) return d;
			foreach (string line in File.ReadAllLines(file)) {
				string t = line.Trim();
				int eq = t.IndexOf('=');
				if (t.Length == 0 || t.StartsWith("#") || eq < 0) continue;
				d[t.Substring(0, eq).Trim()] = t.Substring(eq + 1).Trim();
			}
			return d;
		}

		private static int Int(Dictionary<string, string> d, string key, int fallback)
		{
			string v;
			return d.TryGetValue(key, out v) ? int.Parse(v) : fallback;
		}
	}
}
