// Test helpers: each test starts a scene through the host's own builders and drives it with the
// host's commands, as a player does.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	/// <summary>A fresh start: no saved progress, time running.</summary>
	public static void Start(string scene)
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.pause = false;
		Engine.QuitRequested = false;
		Host.Start(scene);
	}

	/// <summary>Runs host commands and returns what they printed.</summary>
	public static string Do(params string[] commands)
	{
		StringWriter w = new StringWriter();
		Host.Out = w;
		foreach (string c in commands) Host.Execute(c);
		return w.ToString();
	}

	public static T Find<T>() where T : Object => (T)Object.FindObjectOfType(typeof(T));

	public static GameObject Named(string name) => Engine.LiveObjects().FirstOrDefault(g => g.name == name);
}
