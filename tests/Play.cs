using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene of the example on a PlayerPrefs file of its own and runs the example's commands.
static class Play
{
	public static StringWriter Output;

	public static void Start(string scene, string prefs = "")
	{
		PlayerPrefs.path = Path.GetTempFileName();
		File.WriteAllText(PlayerPrefs.path, prefs.Replace(';', '\n'));
		Console.SetOut(Output = new StringWriter());
		Program.Start(scene);
	}

	public static void Run(params string[] commands)
	{
		foreach (var command in commands)
			Program.Run(command);
	}

	public static GameObject Object(string name) => Program.Find(name);
	public static T Get<T>(string name) where T : Component => Object(name).GetComponent<T>();
	public static bool Drew(string start) => GUI.drawn.Any(d => d.StartsWith(start));
	public static int Printed(string line) => Output.ToString().Split('\n').Count(l => l.TrimEnd() == line);
}
