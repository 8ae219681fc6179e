// Starts the game at the MainMenu scene and runs the commands typed on standard input, one a line.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		bool quit = false;
		Application.QuitHandler = () => { Engine.Log("application: quit"); quit = true; };
		HostCommands.Start();
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length > 0) HostCommands.Run(line);
		}
	}
}
