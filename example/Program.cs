// The host's part: starts the placeholder scene (argument "touch": the touch start) and reads typed commands, one a
// line, from standard input until its end or until the game quits.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scene.Build(args.Length > 0 && args[0] == "touch");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			Console.WriteLine("> " + line);
			string error = Host.Run(line);
			if (error != null)
				Console.WriteLine(error);
			if (Engine.quitRequested)
			{
				Console.WriteLine("quit");
				return;
			}
		}
	}
}
