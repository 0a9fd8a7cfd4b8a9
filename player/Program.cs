// Starts the game on the console host and reads commands, one a line, from standard input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Boot();
		string line;
		while (!Application.isQuitRequested && (line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			Host.Exec(line);
		}
	}
}
