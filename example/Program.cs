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
		// The scene's start object.
		GameObject start = new GameObject("GameLauncher");
		start.AddComponent<GameLauncher>();
		Frame.Step = 1f / 30f;
		Stopwatch clock = Stopwatch.StartNew();
		long frames = 0;
		while (!stop && !Application.QuitRequested) {
			Frame.Run();
			frames++;
			int wait = (int)(frames * 1000 * Frame.Step - clock.ElapsedMilliseconds);
			if (wait > 0) Thread.Sleep(wait);
		}
		UnityEngine.Object.Destroy(start);
		Frame.Run();
		return 0;
	}
}
