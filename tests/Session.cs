// Starts the game as the host does, on a fresh PlayerPrefs file, runs host commands and keeps what they print.
// The game keeps its state in statics, so every start first puts them back as a new process would have them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Session
{
	public readonly List<string> Lines = new List<string>();
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	public Session() { Start(); }

	// A new start of the program on the same save.
	public Session Start()
	{
		ResetStatics();
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Engine.Output = Lines.Add;
		Engine.Reset();
		HostCommands.Start();
		return this;
	}

	static Dictionary<FieldInfo, object> initial;

	// The statics as a new process has them: the first call records them, later calls put them back.
	static void ResetStatics()
	{
		if (initial == null)
		{
			initial = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(DalneroClass_GameManager).Assembly.GetTypes())
			{
				if (t.Namespace != null || t.Name.StartsWith("<") || t.ContainsGenericParameters) continue;
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) initial[f] = Copy(f.GetValue(null));
			}
		}
		foreach (var pair in initial) pair.Key.SetValue(null, Copy(pair.Value));
	}

	static object Copy(object value) { return value is Array array ? array.Clone() : value; }

	// Runs the commands (one a line) and returns what they printed.
	public string Run(string commands)
	{
		int from = Lines.Count;
		foreach (string line in commands.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0)) HostCommands.Run(line);
		return string.Join("\n", Lines.Skip(from));
	}

	public string Screen() { return Run("screen"); }
	public string All { get { return string.Join("\n", Lines); } }
}
