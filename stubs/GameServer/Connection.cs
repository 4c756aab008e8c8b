// Stand-in for the game's servers, written for this project: one client link, framed as the game frames it ([int length][payload]).
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace StandIn
{
	public class Connection
	{
		private readonly Socket socket;
		private readonly StandInServer server;
		private readonly object sendLock = new object();
		private Thread thread;

		public Connection(Socket socket, StandInServer server)
		{
			this.socket = socket;
			this.server = server;
		}

		// Whatever the handlers keep per link (the logged-in account, ...).
		public object State;
		// A link that has gone silent: nothing it sends is answered any more (a dead link, as the game sees it).
		public bool Muted;

		public void Start()
		{
			thread = new Thread(Run) { IsBackground = true, Name = server.Name + " link" };
			thread.Start();
		}

		// A success reply to a blocking request: [0][int id][short 200][body].
		public void Reply(Request request, byte[] body = null)
		{
			WireWriter w = new WireWriter().Byte(0).Int(request.Id).Short(200);
			if (body != null) w.Bytes(body);
			Send(w.ToArray());
		}

		// A fault reply, as LanguageKit reads it: [0][int id][short status][UTF text id][byte n][n x UTF].
		public void Fault(Request request, int status, string textId, params string[] args)
		{
			WireWriter w = new WireWriter().Byte(0).Int(request.Id).Short(status).UTF(textId).Byte(args.Length);
			foreach (string a in args) w.UTF(a);
			Send(w.ToArray());
		}

		// A push: [serviceId][body].
		public void Push(int serviceId, byte[] body)
		{
			Send(new WireWriter().Byte(serviceId).Bytes(body).ToArray());
		}

		public void Send(byte[] payload)
		{
			byte[] frame = new WireWriter().Int(payload.Length).Bytes(payload).ToArray();
			lock (sendLock) {
				try {
					socket.Send(frame);
				} catch (Exception e) {
					server.Log("send failed: " + e.Message);
				}
			}
		}

		// Closes gracefully: no more sends, then the reading loop ends when the client closes its side.
		public void Shutdown()
		{
			try { socket.Shutdown(SocketShutdown.Send); } catch (Exception) { }
		}

		public void Join(int millis)
		{
			if (thread != null && !thread.Join(millis)) {
				try { socket.Close(); } catch (Exception) { }
			}
		}

		private void Run()
		{
			try {
				byte[] len = new byte[4];
				while (ReadFully(len)) {
					int n = len[0] << 24 | len[1] << 16 | len[2] << 8 | len[3];
					if (n < 0) break;
					byte[] payload = new byte[n];
					if (!ReadFully(payload)) break;
					server.Handle(payload, this);
				}
			} catch (Exception e) {
				server.Log("link ended: " + e.Message);
			} finally {
				// the client has closed its side (or the read failed): close ours, reading is drained so no reset goes out
				try { socket.Shutdown(SocketShutdown.Both); } catch (Exception) { }
				socket.Close();
				server.Remove(this);
			}
		}

		private bool ReadFully(byte[] buffer)
		{
			int got = 0;
			while (got < buffer.Length) {
				int n = socket.Receive(buffer, got, buffer.Length - got, SocketFlags.None);
				if (n == 0) return false;
				got += n;
			}
			return true;
		}
	}
}
