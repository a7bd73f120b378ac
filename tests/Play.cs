using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program's scenes in-process on a fresh prefs file, and types commands as a player would.</summary>
public abstract class Play : IDisposable
{
	protected readonly string prefs = Path.GetTempFileName();

	protected void Start()
	{
		Game.Start(prefs);
	}

	protected string Do(params string[] lines)
	{
		string output = "";
		foreach (string line in lines) output += Commands.Run(line) + "\n";
		return output;
	}

	// Waits in steps of game frames, up to seconds, until the condition holds.
	protected bool Until(Func<bool> condition, float seconds, float step = 0.25f)
	{
		for (float t = 0; t < seconds && !condition(); t += step) Do("wait " + step);
		return condition();
	}

	// What the game prints (Debug.Log, OpenURL...) while the commands run.
	protected string Printed(params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try { Do(lines); } finally { Console.SetOut(console); }
		return printed.ToString();
	}

	public void Dispose()
	{
		Host.Reset();
		File.Delete(prefs);
	}
}
