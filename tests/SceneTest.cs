// Shared set-up for the script tests: each test gets a new empty scene, a seeded random
// generator and its own PlayerPrefs file, removed afterwards.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
	protected readonly string prefsPath = Path.GetTempFileName();

	protected SceneTest()
	{
		Host.UsePrefs(prefsPath);
		Host.Seed(1);
		Host.Log.Clear();
		Host.BeginLoad("Test");
	}

	public void Dispose()
	{
		File.Delete(prefsPath);
	}

	// A new object in the scene with the component T.
	protected static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	// Ends the load (the scripts wake) and fails on any error the engine logged.
	protected static void Wake()
	{
		Host.EndLoad();
		NoErrors();
	}

	protected static void Run(float seconds)
	{
		Host.Run(seconds);
		NoErrors();
	}

	protected static void NoErrors()
	{
		System.Collections.Generic.List<string> errors = Host.Log.FindAll(l => l.StartsWith("Error: "));
		Assert.True(errors.Count == 0, string.Join("\n", errors));
	}
}
