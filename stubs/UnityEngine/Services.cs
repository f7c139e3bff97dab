// Stand-in for the Unity engine: time, input, screen, application, saved preferences, log, GUI.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time
		{
			get { return Engine.time; }
		}

		public static float deltaTime
		{
			get { return Engine.deltaTime; }
		}

		public static float timeScale = 1;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		internal Vector2 delta;
		internal TouchPhase touchPhase;

		public Vector2 deltaPosition
		{
			get { return delta; }
		}

		public TouchPhase phase
		{
			get { return touchPhase; }
		}
	}

	// The pointer: the host presses at a point; the press reaches OnMouseDown of the collider
	// nearest the camera under it, the release OnMouseUp of the object pressed.
	public static class Input
	{
		private static Vector3 pointer;
		private static bool held;
		private static bool pressedThisFrame;
		private static bool releasedThisFrame;
		private static Vector3 lastPointer;
		private static bool pendingDown;
		private static bool pendingUp;
		private static GameObject pressedObject;
		internal static readonly HashSet<string> keys = new HashSet<string>();

		public static Vector3 mousePosition
		{
			get { return pointer; }
		}

		public static bool GetMouseButton(int button)
		{
			// Only button 0 is ever down in this stub, unlike Unity, where buttons 1 and 2 report
			// the right and middle mouse buttons.
			return button == 0 && held;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && pressedThisFrame;
		}

		// On a touch screen the pointer is the first touch.
		public static int touchCount
		{
			// The held or just-released pointer counts as one touch in this stub; Unity counts
			// only real touches, so a mouse gives 0 there.
			get { return held || releasedThisFrame ? 1 : 0; }
		}

		public static Touch GetTouch(int index)
		{
			if (index >= touchCount) throw new ArgumentException("Index out of bounds.");
			Touch t = new Touch();
			t.delta = new Vector2(pointer.x - lastPointer.x, pointer.y - lastPointer.y);
			if (pressedThisFrame) t.touchPhase = TouchPhase.Began;
			else if (releasedThisFrame) t.touchPhase = TouchPhase.Ended;
			else t.touchPhase = t.delta.x != 0 || t.delta.y != 0 ? TouchPhase.Moved : TouchPhase.Stationary;
			return t;
		}

		internal static bool Held
		{
			get { return held; }
		}

		// Moves the held pointer; the move shows in this frame's touch delta.
		internal static void MoveTo(Vector3 screenPoint)
		{
			pointer = screenPoint;
		}

		public static bool GetKey(string name)
		{
			// A key name that is not defined gives false in this stub, unlike Unity, which throws
			// an ArgumentException.
			return keys.Contains(name);
		}

		internal static void Press(Vector3 screenPoint)
		{
			pointer = screenPoint;
			lastPointer = screenPoint;
			held = true;
			pendingDown = true;
		}

		internal static void Release()
		{
			if (!held) return;
			held = false;
			pendingUp = true;
		}

		internal static void DeliverMouse()
		{
			if (pendingDown)
			{
				pendingDown = false;
				pressedThisFrame = true;
				pressedObject = HitTest(pointer);
				if (pressedObject != null) Engine.SendEvent(pressedObject, "OnMouseDown");
			}
			if (pendingUp)
			{
				pendingUp = false;
				releasedThisFrame = true;
				GameObject go = pressedObject;
				pressedObject = null;
				if (go != null && go.InScene) Engine.SendEvent(go, "OnMouseUp");
			}
		}

		internal static void EndFrame()
		{
			pressedThisFrame = false;
			releasedThisFrame = false;
			lastPointer = pointer;
		}

		internal static GameObject HitTest(Vector3 screenPoint)
		{
			Camera cam = Camera.main;
			if (cam == null) return null;
			Vector2 p = cam.ScreenToWorldPoint(screenPoint);
			GameObject best = null;
			float bestZ = float.MaxValue;
			foreach (GameObject go in Engine.all)
			{
				if (!go.InScene || !go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					Collider2D col = c as Collider2D;
					if (col == null || !col.enabled || !col.Contains(p)) continue;
					float z = go.transform.position.z;
					if (z < bestZ)
					{
						best = go;
						bestZ = z;
					}
				}
			}
			return best;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Plain settable fields with a fixed start value here, whereas Unity's width and height
		/// are read-only and report the real screen.
		/// </summary>
		public static int width = 640;
		public static int height = 960;
	}

	public static class Application
	{
		internal static string levelName = "";
		internal static string levelToLoad;
		internal static bool quitting;

		// The scene is changed at the end of the frame: the old one goes, the host builds the new one.
		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}

		public static string loadedLevelName
		{
			get { return levelName; }
		}

		// Ends the run after OnApplicationQuit, and writes PlayerPrefs, as on a device.
		public static void Quit()
		{
			if (quitting) return;
			quitting = true;
			Engine.Broadcast("OnApplicationQuit", null);
			PlayerPrefs.Save();
		}
	}

	// Kept in a file whose path Host.prefsPath gives; read on first use, written by Save().
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values;

		private static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (Host.prefsPath != null && File.Exists(Host.prefsPath))
						foreach (string line in File.ReadAllLines(Host.prefsPath))
						{
							string[] p = line.Split('\t', 3);
							if (p.Length < 3) continue;
							values[Unescape(p[0])] = p[1] == "i" ? int.Parse(p[2]) : Unescape(p[2]);
						}
				}
				return values;
			}
		}

		internal static void Unload()
		{
			values = null;
		}

		private static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
		}

		private static string Unescape(string s)
		{
			return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static string GetString(string key)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : "";
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}

		public static void Save()
		{
			if (Host.prefsPath == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values)
				lines.Add(Escape(pair.Key) + "\t" + (pair.Value is int ? "i\t" + pair.Value : "s\t" + Escape((string)pair.Value)));
			File.WriteAllLines(Host.prefsPath, lines);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Log(message == null ? "Null" : message.ToString());
		}
	}

	// Immediate-mode GUI: a button answers true in the frame that the host clicks its label.
	public static class GUI
	{
		internal static string clicked;

		public static bool Button(Rect position, string text)
		{
			// The position argument is ignored and only the label text is compared, unlike Unity,
			// which tests the click against the button's rectangle.
			return clicked == text;
		}
	}
}
