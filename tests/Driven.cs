// Drives the levels that host/ builds with the console's commands; saved data goes to a temp file.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Driven {
	readonly StringWriter output = new StringWriter();
	int seen;
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

	protected Driven() {
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Environment.SetEnvironmentVariable("PARSE_DATA", null);
		Console.SetOut(output);
		UnityEngine.Random.InitState(3);
		PlayerInfos.selectedSkin = 0;
		Host.Start(0);
	}

	// Starts the game at the level, runs the commands and returns what the start and they printed.
	protected string Play(int level, params string[] commands) {
		seen = 0;
		output.GetStringBuilder().Clear();
		Host.Start(level);
		return Do(commands);
	}

	// Runs the commands; returns all that was printed since the last call.
	protected string Do(params string[] commands) {
		foreach (var c in commands) Host.Run(c);
		// Console.Out is the writer's synchronized wrapper; the Parse task writes from its own thread.
		lock (Console.Out) {
			var s = output.ToString().Substring(seen);
			seen += s.Length;
			return s;
		}
	}

	// Runs frames until the condition holds (the Parse stand-in answers on its own task).
	protected void WaitFor(Func<bool> done) {
		for (int i = 0; i < 500 && !done(); i++) {
			Thread.Sleep(5);
			Do("wait 1");
		}
		Assert.True(done());
	}

	protected static GameObject[] Named(string name) => Scene.All().Where(g => g.name == name).ToArray();
	protected static string Text(string name) => Named(name).Single().GetComponent<Text>().text;
	protected static T Find<T>() where T : UnityEngine.Object => (T)UnityEngine.Object.FindObjectOfType(typeof(T));
}
