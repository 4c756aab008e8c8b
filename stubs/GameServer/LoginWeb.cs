// Stand-in for the game's servers, written for this project: the login web server (login, register, server list) over HTTP on 127.0.0.1.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace StandIn
{
	public class LoginWeb
	{
		private readonly Accounts accounts;
		private readonly Func<int> dataCentrePort;
		private readonly int wantedPort;
		private HttpListener listener;
		private Thread thread;
		public bool Quiet;

		public LoginWeb(Accounts accounts, int port, Func<int> dataCentrePort)
		{
			this.accounts = accounts;
			this.dataCentrePort = dataCentrePort;
			wantedPort = port;
		}

		public int Port { get; private set; }

		public void Start()
		{
			// HttpListener cannot bind port 0: a free port is found first (and tried again if taken meanwhile)
			for (int attempt = 0; ; attempt++) {
				Port = wantedPort != 0 ? wantedPort : FreePort();
				listener = new HttpListener();
				listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
				try {
					listener.Start();
					break;
				} catch (HttpListenerException) when (wantedPort == 0 && attempt < 5) {
					listener.Close();
				}
			}
			thread = new Thread(Run) { IsBackground = true, Name = "login web" };
			thread.Start();
			Log("listening on http://127.0.0.1:" + Port + "/");
		}

		public void Stop()
		{
			try { listener.Stop(); listener.Close(); } catch (Exception) { }
			Log("stopped");
		}

		private static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		private void Run()
		{
			while (listener.IsListening) {
				HttpListenerContext context;
				try {
					context = listener.GetContext();
				} catch (Exception) {
					break;
				}
				try {
					byte[] body = Answer(context.Request.Url.AbsolutePath, context.Request.QueryString);
					context.Response.StatusCode = body == null ? 404 : 200;
					if (body != null) context.Response.OutputStream.Write(body, 0, body.Length);
				} catch (Exception e) {
					Log("request failed: " + e.Message);
					context.Response.StatusCode = 500;
				}
				context.Response.Close();
			}
		}

		// The body the game reads: login and regist give [int result][UTF sid or failure text]; portal gives the server list.
		public byte[] Answer(string path, System.Collections.Specialized.NameValueCollection query)
		{
			string name = query["name"] ?? "", password = query["password"] ?? "";
			Log(path + (name.Length > 0 ? " name=" + name : ""));
			switch (path) {
				case "/erating/simple/login": {
					Account a = accounts.Find(name);
					if (a == null) return new WireWriter().Int(1).UTF("：帐号不存在").ToArray();
					if (a.password != password) return new WireWriter().Int(2).UTF("：密码错误").ToArray();
					return new WireWriter().Int(0).UTF(accounts.NewSession(a)).ToArray();
				}
				case "/erating/simple/regist": {
					Account a = name.Length == 0 ? null : accounts.Add(name, password);
					if (a == null) return new WireWriter().Int(1).UTF("：帐号已存在").ToArray();
					return new WireWriter().Int(0).UTF(accounts.NewSession(a)).ToArray();
				}
				case "/erating/portal":
					return ServerList(accounts.BySession(query["sid"]));
			}
			return null;
		}

		// [int 0][int n] then per server: UTF ip; int port; UTF zoneId; int serverId; UTF name; UTF remark; int status; bool isRole;
		// with a role: int roleId; UTF roleName; int headId; byte sex; short roleLevel. One server: the data centre.
		private byte[] ServerList(Account a)
		{
			WireWriter w = new WireWriter().Int(0).Int(1);
			w.UTF("127.0.0.1").Int(dataCentrePort()).UTF("1").Int(1).UTF("本地").UTF("stand-in").Int(0);
			School s;
			lock (accounts.Lock) {
				s = a == null ? null : a.school;
				w.Bool(s != null);
				if (s != null) {
					int head;
					int.TryParse(s.headId, out head);
					w.Int(a.roleId).UTF(s.campName).Int(head).Byte(a.sex).Short(s.level);
				}
			}
			return w.ToArray();
		}

		private void Log(string message)
		{
			if (!Quiet) Console.WriteLine("[login web] " + message);
		}
	}
}
