// Shared set-up for the script tests: each test gets a new empty scene, a seeded random
// generator and its own PlayerPrefs file, removed afterwards.
using System;
using System.IO;
using System.Linq;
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
		Host.frameTime = 1f / 30f;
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

	// Writes PlayerPrefs from keys and values in turn ("Level", 5, "Nimi0", "Sam", ...): an int
	// value with SetInt, a string with SetString.
	protected static void Aseta(params object[] p)
	{
		for (int i = 0; i < p.Length; i += 2)
			if (p[i + 1] is int) PlayerPrefs.SetInt((string)p[i], (int)p[i + 1]);
			else PlayerPrefs.SetString((string)p[i], (string)p[i + 1]);
	}

	// Saves the PlayerPrefs written, starts from that file as a new start would, loads the
	// player's scene and lets it run the seconds given.
	protected void Kaynnista(float seconds = 1.5f)
	{
		PlayerPrefs.Save();
		Host.UsePrefs(prefsPath);
		Peli.Lataa();
		Run(seconds);
	}

	// Quits (the game saves) and starts again from the same file.
	protected void Uudestaan(float seconds = 1.5f)
	{
		Host.Quit();
		Kaynnista(seconds);
	}

	// Taps each object in turn, as a user would; each must be on the screen. Time runs half a
	// second after each tap.
	protected static void Napauta(params string[] nimet)
	{
		Napauta(0.5f, nimet);
	}

	// As Napauta above, with the given seconds after each tap.
	protected static void Napauta(float seconds, params string[] nimet)
	{
		foreach (string nimi in nimet)
		{
			Assert.True(Host.Tap(nimi), nimi + " is not on the screen");
			Run(seconds);
		}
	}

	// Drags from one object to another and lets go; time runs a second.
	protected static void Pyyhkaise(string mista, string mihin)
	{
		Assert.True(Host.Press(mista) && Host.Press(mihin));
		Host.Release();
		Run(1);
	}

	// The text of the TextMesh on the object named nimi, found in the object isa if one is given.
	protected static string Teksti(string nimi, string isa = null)
	{
		return GameObject.Find(isa ?? nimi).GetComponentsInChildren<TextMesh>().First(t => t.gameObject.name == nimi).text;
	}

	protected static void NoErrors()
	{
		System.Collections.Generic.List<string> errors = Host.Log.FindAll(l => l.StartsWith("Error: "));
		Assert.True(errors.Count == 0, string.Join("\n", errors));
	}
}
