using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty profile of its own, under en-US, and drives the example's scene.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected readonly string prefs = Path.GetTempFileName();

	protected SceneTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
		CultureInfo.CurrentCulture = new CultureInfo("en-US");
	}

	public void Dispose()
	{
		File.Delete(prefs);
	}

	/// <summary>
	/// Starts the menu scene with a saved profile of key=value lines, as a run of the example does.
	/// </summary>
	protected void StartMenu(params string[] profile)
	{
		File.WriteAllLines(prefs, profile);
		Scenes.LoadMenu();
		Engine.Run(3);
	}

	/// <summary>
	/// Plays the saved CampaignLevel from the menu: level select, then play.
	/// </summary>
	protected void StartLevel(params string[] profile)
	{
		StartMenu(profile.Concat(new[] { "NoRate=1" }).ToArray());
		Tap("MenuBar.Play", "MenuBar.Play");
	}

	protected static void Tap(params string[] taps)
	{
		foreach (var tap in taps)
		{
			Scenes.Tap(tap);
			Engine.Run(3);
		}
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static string TextOf(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	protected static T Find<T>() where T : Component
	{
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}

	protected static void NoErrors()
	{
		Assert.DoesNotContain(Engine.Output, line => line.StartsWith("Error"));
	}

	protected static bool Printed(string line)
	{
		return Engine.Output.Contains(line);
	}
}
