// The host's part: runs the player loop from a scene on a script read from standard input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		PlayerLoop.Load(args.Length > 0 ? args[0] : "SplashBeltario");
		string line;
		while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
			PlayerLoop.Run(line);
	}
}
