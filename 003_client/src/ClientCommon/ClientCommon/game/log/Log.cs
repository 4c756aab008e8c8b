/*
 * Static logging helpers: log and error prefix their arguments with the local time and the current
 * managed thread id, then send the text to the Unity log when AppKit.isUnity reports a Unity
 * runtime. Outside Unity, log writes nothing, while error falls back to the console. LogError
 * passes its text to UnityEngine.Debug.LogError unchanged, with no prefix, and only inside Unity.
 */
using System;

namespace game.log
{
	public class Log
	{
		public Log ()
		{
		}
		
		public static void log(params object[] v)
		{
			string str=DateTime.Now.ToLocalTime()+" ["+System.Threading.Thread.CurrentThread.ManagedThreadId+"] "+com.game.util.StringUtils.ToString(v);
			if (com.game.util.AppKit.isUnity ()) {
				com.game.log.UnityLog.log(str);
			}
			return;
		}
		
		public static void RuntimeLog (params object[] v)
		{
			string str = "Net: " + DateTime.Now.ToLocalTime() + " [" + System.Threading.Thread.CurrentThread.ManagedThreadId + "] " + com.game.util.StringUtils.ToString(v);

			return;
		}
		
		public static void LogError(string Errorcontent)
		{
			if (com.game.util.AppKit.isUnity()) {
				UnityEngine.Debug.LogError(Errorcontent);
				
			}
		}
	
		public static void error(params object[] v)
		{
			string str=DateTime.Now.ToLocalTime()+" ["+System.Threading.Thread.CurrentThread.ManagedThreadId+"] "+com.game.util.StringUtils.ToString(v);
			if (com.game.util.AppKit.isUnity ()) {
				com.game.log.UnityLog.error (str);
			} else {
				Console.WriteLine(str);
			}
			return;
		}
	}
}
