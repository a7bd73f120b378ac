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

	public void Dispose()
	{
		Host.Reset();
		File.Delete(prefs);
	}
}
