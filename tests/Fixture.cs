using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh install for each test: saved progress in a new temporary file, no installed packages,
/// then the game started on the host and its menu loaded.
/// </summary>
public abstract class GameFixture : IDisposable
{
	readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	protected GameFixture()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefsFile);
		Environment.SetEnvironmentVariable("INSTALLED_PACKAGES", null);
		// The install ping goes to a closed port on this machine, never outside.
		Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:9");
		Environment.SetEnvironmentVariable("http_proxy", null);
		PlayerPrefs.DeleteAll();
		Host.Boot();
	}

	/// <summary>Runs a host command, as typed at the console, and returns what it printed.</summary>
	protected string Exec(string line) { return Host.Exec(line); }

	/// <summary>Runs host commands one after another.</summary>
	protected void Run(params string[] lines) { foreach (var l in lines) Exec(l); }

	/// <summary>The value that `get Type.field` prints.</summary>
	protected string Get(string path)
	{
		string output = Host.Exec("get " + path);
		string prefix = path + " = ";
		var line = output.Split('\n').LastOrDefault(l => l.StartsWith(prefix));
		Assert.True(line != null, output);
		return line.Substring(prefix.Length);
	}

	/// <summary>Every line printed since the game started.</summary>
	protected string History { get { return string.Join("\n", SceneRunner.History); } }

	public void Dispose()
	{
		SceneRunner.Reset();
		File.Delete(prefsFile);
	}
}
