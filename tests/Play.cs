// Test harness: starts the host on a scene with a fresh save, runs host commands and returns what
// they printed.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	// Starts SCENE with an empty save (or the given "key=int" values) and returns the host's output.
	public static string Start(string scene, params string[] prefs)
	{
		return Capture(() =>
		{
			string file = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
			File.WriteAllLines(file, Array.ConvertAll(prefs, p => p.Split('=')[0] + "\tint\t" + p.Split('=')[1]));
			Host.Start(scene, file);
		});
	}

	// Runs host commands, one a line.
	public static string Run(string commands)
	{
		return Capture(() => { foreach (string line in commands.Split('\n')) Host.Run(line); });
	}

	static string Capture(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(old); }
		Assert.DoesNotContain("Exception", output.ToString());
		return output.ToString();
	}
}
