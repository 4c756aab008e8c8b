// Stand-in for Unity's coroutine yields and WWW (a real HTTP GET, yieldable until done), written for this project.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal bool done;
	}

	public sealed class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		readonly Task<byte[]> task;
		public readonly string url;

		public WWW(string url)
		{
			this.url = url;
			task = client.GetByteArrayAsync(url);
		}

		public bool isDone { get { return task.IsCompleted; } }
		public string error { get { return task.IsCompleted && !task.IsCompletedSuccessfully ? task.Exception?.GetBaseException().Message ?? "cancelled" : null; } }

		public byte[] bytes
		{
			get {
				// Blocks until the download ends and gives an empty array on failure; Unity's WWW
				// does not wait and reports reading before isDone as an error.
				try { return task.GetAwaiter().GetResult(); }
				catch (Exception) { return new byte[0]; }
			}
		}

		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public void Dispose() { }

		public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }
		public static string EscapeURL(string s, Encoding e) { return System.Web.HttpUtility.UrlEncode(s, e); }
	}
}
