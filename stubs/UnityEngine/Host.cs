// Stand-in for the Unity player's host part: loads a scene that the caller builds, runs frames,
// gives taps and quits. Used by the player (the start) and the tests only; the scripts never call it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		public static string prefsPath;
		public static float frameTime = 1f / 30f;

		// The builders of the scenes that Application.LoadLevel can load, by name.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		public static List<string> Log
		{
			get { return Engine.log; }
		}

		// The objects of the loaded scene, shown or hidden; prefabs are not among them.
		public static List<GameObject> SceneObjects()
		{
			return Engine.all.FindAll(go => go.InScene);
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

		// Builds and loads a scene from scenes.
		public static void Load(string sceneName)
		{
			Application.levelToLoad = null;
			BeginLoad(sceneName);
			scenes[sceneName]();
			EndLoad();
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

		// Puts the pointer down on the named active object; false when there is none or it is off
		// the screen. Of several objects of that name it aims at one that the press reaches, if
		// any. While the pointer is already down, it is dragged there instead, over a third of a
		// second.
		public static bool Press(string name)
		{
			if (Camera.main == null) return false;
			Vector3? target = null;
			foreach (GameObject go in Engine.all)
			{
				if (go.name != name || !go.InScene || !go.activeInHierarchy) continue;
				Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
				if (p.x < 0 || p.x > Screen.width || p.y < 0 || p.y > Screen.height) continue;
				bool reached = Input.HitTest(p) == go;
				if (target == null || reached) target = p;
				if (reached) break;
			}
			if (target == null) return false;
			Vector3 to = target.Value;
			if (Input.Held)
			{
				Vector3 from = Input.mousePosition;
				for (int i = 1; i <= 10; i++)
				{
					Input.MoveTo(Vector3.Lerp(from, to, i / 10f));
					Step();
				}
				return true;
			}
			Input.Press(to);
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
