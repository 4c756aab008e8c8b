// The host: creates the start object and runs Unity's frame loop in real time until Application.Quit or Ctrl-C.
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

static class Program
{
	static int Main()
	{
		bool stop = false;
		Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop = true; };
		// The scene's start object, GameLauncher (005_Game/src), is created here once it exists in the game.
		Type launcher = typeof(UIWidget).Assembly.GetType("GameLauncher");
		if (launcher != null) new GameObject("GameLauncher").AddComponent(launcher);
		else Console.WriteLine("No GameLauncher in the game yet: running empty frames (Ctrl-C to stop).");
		Frame.Step = 1f / 30f;
		Stopwatch clock = Stopwatch.StartNew();
		long frames = 0;
		while (!stop && !Application.QuitRequested) {
			Frame.Run();
			frames++;
			int wait = (int)(frames * 1000 * Frame.Step - clock.ElapsedMilliseconds);
			if (wait > 0) Thread.Sleep(wait);
		}
		return 0;
	}
}
