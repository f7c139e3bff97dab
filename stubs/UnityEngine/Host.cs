// Stand-in for the Unity player's host part: loads a scene that the caller builds, runs frames,
// gives taps and quits. Used by the player (the start) and the tests only; the scripts never call it.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public static string prefsPath;
		public static float frameTime = 1f / 30f;
		internal static GameObject target;

		public static List<string> Log
		{
			get { return Engine.log; }
		}

		public static bool Quitted
		{
			get { return Application.quitting; }
		}

		// PlayerPrefs are read from this file from now on.
		public static void UsePrefs(string path)
		{
			prefsPath = path;
			PlayerPrefs.Unload();
		}

		public static void Seed(int seed)
		{
			Random.generator = new System.Random(seed);
		}

		// Empties the scene and starts loading the named one: the objects made until EndLoad
		// belong to it, and their scripts wake at EndLoad in the order they were made.
		public static void BeginLoad(string sceneName)
		{
			Engine.Reset();
			Application.levelName = sceneName;
			Application.quitting = false;
			Time.timeScale = 1;
			Engine.loading = true;
		}

		public static void EndLoad()
		{
			Engine.EndLoad();
		}

		// Takes a root object and its children out of the scene: a template for Instantiate.
		public static T Prefab<T>(T go) where T : GameObject
		{
			go.isPrefab = true;
			return go;
		}

		public static AudioClip Clip(string name, float seconds)
		{
			return new AudioClip { name = name, seconds = seconds };
		}

		public static void Step()
		{
			Engine.Step(frameTime);
		}

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds && !Application.quitting; t += frameTime) Engine.Step(frameTime);
		}

		// Puts the pointer down on the named active object; false when there is none.
		public static bool Press(string name)
		{
			GameObject go = GameObject.Find(name);
			if (go == null || Camera.main == null) return false;
			target = go;
			Collider2D col = (Collider2D)go.GetComponent(typeof(Collider2D));
			Vector3 p = col != null ? col.transform.position : go.transform.position;
			Input.Press(Camera.main.WorldToScreenPoint(p));
			Step();
			return true;
		}

		public static void Release()
		{
			Input.Release();
			Step();
		}

		public static bool Tap(string name)
		{
			if (!Press(name)) return false;
			Release();
			return true;
		}

		// Clicks an OnGUI button by its label in the next frame.
		public static void ClickButton(string label)
		{
			GUI.clicked = label;
			Step();
		}

		public static void Quit()
		{
			Application.Quit();
		}
	}
}
