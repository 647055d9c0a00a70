using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// dotnet run --project example -- [--test-room] [Object.Method[:arg] ...]: starts the menu scene (or
/// the test room), then for each tap sends its message, runs three seconds of frames and prints the
/// screen.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		// Numbers print as in the README's samples, whatever the device's culture.
		CultureInfo.CurrentCulture = new CultureInfo("en-US");

		if (args.Contains("--test-room"))
		{
			Scenes.LoadTestRoom();
		}
		else
		{
			Scenes.LoadMenu();
		}
		Engine.Run(3);
		Scenes.PrintScreen("start");

		foreach (var tap in args.Where(a => a != "--test-room"))
		{
			Console.WriteLine("> " + tap);
			Scenes.Tap(tap);
			if (Engine.quit) break;
			Engine.Run(3);
			Scenes.PrintScreen(tap);
		}
		return Engine.Output.Any(line => line.StartsWith("Error")) ? 1 : 0;
	}
}
