// The game's start: builds the scene named on the command line (default TitlePage) and reads the
// host's commands, one a line, from standard input.
using System;

static class Program
{
	static void Main(string[] args)
	{
		Host.Start(args.Length > 0 ? args[0] : "TitlePage", Environment.GetEnvironmentVariable("GAME_PREFS") ?? "playerprefs.txt");
		string line;
		while ((line = Console.ReadLine()) != null && Host.Run(line)) { }
	}
}
