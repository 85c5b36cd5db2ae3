// Test base: a fresh engine stand-in, the example's scenes and a private PlayerPrefs file for each test.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	/// <summary>
	/// Each test instance gets its own temp file, which the constructor points PlayerPrefs at and
	/// Dispose deletes.
	/// </summary>
	readonly string prefsFile = Path.GetTempFileName();

	protected GameTest()
	{
		// The environment variable and the engine statics are shared across the process, which is
		// why the assembly turns off parallel tests.
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefsFile);
		Host.Output = null;
		Host.Reset();
		Host.SceneBuilder = Scenes.Build;
		// A fixed seed gives every run the same Random draws.
		UnityEngine.Random.seed = 1;
	}

	public void Dispose()
	{
		File.Delete(prefsFile);
	}

	protected static GameObject Obj(string name)
	{
		GameObject go = GameObject.Find(name);
		Assert.True(go != null, "no object named " + name);
		return go;
	}

	protected static T Get<T>(string name) where T : class { return Obj(name).GetComponent<T>(); }

	protected static void Load(string scene)
	{
		Host.LoadScene(scene);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	/// <summary>
	/// Host.Press returns false for an object that cannot be pressed, so tests call it directly to
	/// check disabled buttons.
	/// </summary>
	protected static void Press(string name) { Assert.True(Host.Press(Obj(name)), name + " cannot be pressed"); }

	protected static void NoErrors() { Assert.Empty(Host.Errors); }
}
