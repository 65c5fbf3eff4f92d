using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game's MainMenu scene on a fresh PlayerPrefs file and plays typed commands.
/// </summary>
public abstract class GameRun : IDisposable
{
	protected GameRun()
	{
		Engine.Reset();
		string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
		Engine.PrefsPath = prefs;
		gui.isBackKeyPressed = false;
		Program.RegisterScenes();
		Engine.LoadScene("MainMenu");
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands)
			Engine.Execute(command);
	}

	/// <summary>
	/// What the game prints while the commands run.
	/// </summary>
	protected string Printed(params string[] commands)
	{
		return Printed(() => Run(commands));
	}

	protected static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected bool Shows(string line)
	{
		return Engine.ScreenLines.Any(l => l.StartsWith(line));
	}

	/// <summary>
	/// Sound on, the splash, then the first daily bonus claimed: the main menu.
	/// </summary>
	protected void ToMainMenu()
	{
		Run("wait 0.1", "click 475 85", "wait 2.2");
		if (GameStates.currentState == GAME_STATE.DAILY_BONUS)
			Run("click 699 412");
	}

	public void Dispose()
	{
		Engine.Reset();
	}
}
