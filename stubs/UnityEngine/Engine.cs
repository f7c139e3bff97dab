// Stand-in for the Unity engine: the player loop that Unity runs around the scripts
// (waking scripts, Start/Update/LateUpdate, coroutines, Invoke, SendMessage, Destroy,
// taps, 2D physics). Internal; the host drives it through Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string methodName;
			internal float due;
			internal float rate;
		}

		internal static List<GameObject> all = new List<GameObject>();
		internal static List<GameObject> destroyQueue = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<string> log = new List<string>();
		internal static bool loading;
		internal static int frame;
		internal static float time;
		internal static float deltaTime;

		private static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();
		private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static void Reset()
		{
			foreach (GameObject go in all)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			all.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			invokes.Clear();
			frame = 0;
			time = 0;
			deltaTime = 0;
		}

		internal static void Log(string line)
		{
			log.Add(line);
		}

		internal static void LogError(string line)
		{
			log.Add("Error: " + line);
		}

		// Finds a method by name, public or not, in the class or its bases. args == null: no
		// parameter; otherwise one parameter that takes the value (a parameterless one will do).
		private static MethodInfo Find(Type type, string name, object[] args)
		{
			var key = (type, name, args == null ? null : args[0] == null ? typeof(object) : args[0].GetType());
			MethodInfo found;
			if (!methods.TryGetValue(key, out found)) methods[key] = found = Lookup(type, name, args);
			return found;
		}

		private static MethodInfo Lookup(Type type, string name, object[] args)
		{
			MethodInfo none = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(Flags | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0 && none == null) none = m;
					if (args != null && ps.Length == 1 && (args[0] == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(args[0])))
						return m;
				}
			}
			return none;
		}

		// Calls a script's method by name; an exception is logged and the game goes on, as in Unity.
		internal static object Call(MonoBehaviour b, string name, object[] args, bool required)
		{
			MethodInfo m = Find(b.GetType(), name, args);
			if (m == null)
			{
				if (required) LogError("Trying to Invoke method: " + b.GetType().Name + "." + name + " couldn't be called.");
				return null;
			}
			return Invoke(b, m, m.GetParameters().Length == 0 ? null : args);
		}

		private static object Invoke(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + b.GetType().Name + "." + m.Name + ")\n" + e.InnerException.StackTrace);
				return null;
			}
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake", null, false);
			Call(b, "Main", null, false);
			// Only the object's activity decides OnEnable here, and the script's own enabled flag
			// is not checked; Unity skips OnEnable for a disabled script.
			if (!b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null, false);
		}

		// A subtree became active or inactive in the scene.
		internal static void ActiveChanged(GameObject go, bool active)
		{
			if (loading) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null) continue;
				if (active)
				{
					if (!b.awoken) Wake(b);
					else Call(b, "OnEnable", null, false);
				}
				else if (b.awoken)
				{
					Call(b, "OnDisable", null, false);
					foreach (Coroutine co in coroutines)
						if (co.owner == b) co.done = true;
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.owner.activeSelf) ActiveChanged(child.owner, active);
		}

		internal static void EndLoad()
		{
			loading = false;
			foreach (GameObject go in all.ToArray())
				if (go.InScene && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && !go.destroyed) Wake((MonoBehaviour)c);
		}

		internal static void SendMessage(GameObject go, string name, object value, bool hasValue)
		{
			bool received = false;
			object[] args = hasValue ? new object[] { value } : null;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null) continue;
				MethodInfo m = Find(b.GetType(), name, args);
				if (m == null) continue;
				received = true;
				IEnumerator routine = Invoke(b, m, m.GetParameters().Length == 0 ? null : args) as IEnumerator;
				if (routine != null) StartCoroutine(b, routine, null);
			}
			if (!received) LogError("SendMessage " + name + " has no receiver! (" + go.name + ")");
		}

		// Calls a message such as OnMouseDown on every awake script of the object.
		internal static void SendEvent(GameObject go, string name, object[] args = null)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken && Alive((MonoBehaviour)c)) Call((MonoBehaviour)c, name, args, false);
		}

		// The same on every object of the scene, as Unity sends OnApplicationPause and OnApplicationQuit.
		internal static void Broadcast(string name, object[] args)
		{
			foreach (GameObject go in all.ToArray())
				if (go.InScene) SendEvent(go, name, args);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				LogError("Coroutine couldn't be started because the the game object '" + owner.gameObject.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = name };
			Advance(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		private static void Advance(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				LogError(e.GetType().Name + ": " + e.Message + " (" + c.owner.GetType().Name + " coroutine)\n" + e.StackTrace);
				c.done = true;
				return;
			}
			object current = c.routine.Current;
			c.resumeFrame = frame + 1;
			c.resumeAt = time;
			c.waitFor = current as Coroutine;
			WaitForSeconds wait = current as WaitForSeconds;
			if (wait != null) c.resumeAt = time + wait.seconds;
		}

		private static bool Alive(MonoBehaviour b)
		{
			return !b.destroyed && !b.gameObject.destroyed;
		}

		// One frame of the player loop.
		internal static void Step(float dt)
		{
			frame++;
			deltaTime = dt * Time.timeScale;
			time += deltaTime;
			Physics.Step(deltaTime);
			Input.DeliverMouse();
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in all.ToArray())
				if (go.InScene && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour && ((MonoBehaviour)c).awoken && ((MonoBehaviour)c).enabled) live.Add((MonoBehaviour)c);
			foreach (MonoBehaviour b in live)
				if (!b.started && Alive(b) && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					IEnumerator routine = Call(b, "Start", null, false) as IEnumerator;
					if (routine != null) StartCoroutine(b, routine, "Start");
				}
			foreach (MonoBehaviour b in live)
				if (Alive(b) && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update", null, false);
			RunInvokes();
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || !Alive(c.owner)) continue;
				if (c.waitFor != null ? c.waitFor.done : (frame >= c.resumeFrame && time >= c.resumeAt)) Advance(c);
			}
			coroutines.RemoveAll(c => c.done || !Alive(c.owner));
			foreach (MonoBehaviour b in live)
				if (Alive(b) && b.enabled && b.gameObject.activeInHierarchy) Call(b, "LateUpdate", null, false);
			// OnGUI runs once per frame here, after LateUpdate; Unity calls it several times a
			// frame, once for each GUI event such as layout, repaint and input.
			foreach (MonoBehaviour b in live)
				if (Alive(b) && b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnGUI", null, false);
			GUI.clicked = null;
			DestroyQueued();
			Input.EndFrame();
			if (Application.levelToLoad != null) Host.Load(Application.levelToLoad);
		}

		private static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i)) continue;
				if (!Alive(i.owner))
				{
					invokes.Remove(i);
					continue;
				}
				if (time < i.due) continue;
				if (i.rate < 0) invokes.Remove(i);
				else i.due += Math.Max(i.rate, 0.0001f);
				Call(i.owner, i.methodName, null, true);
			}
		}

		private static void DestroyQueued()
		{
			while (destroyQueue.Count > 0)
			{
				GameObject go = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				if (go.destroyed) continue;
				if (go.InScene && go.activeInHierarchy) ActiveChanged(go, false);
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
				MarkDestroyed(go);
			}
		}

		private static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			all.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) MarkDestroyed(child.owner);
		}
	}

	// Plain 2D physics: bodies fall and move; colliders that start to overlap get OnCollisionEnter2D.
	internal static class Physics
	{
		private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>
		/// Physics runs once per rendered frame here, using the scaled frame time, and it has no
		/// collision response, so overlapping bodies pass through each other. Only the start of an
		/// overlap is reported, never its stay or its end. Unity steps 2D physics on a fixed
		/// timestep, pushes colliding bodies apart, and also sends OnCollisionStay2D and
		/// OnCollisionExit2D.
		/// </summary>
		internal static void Step(float dt)
		{
			List<Collider2D> colliders = new List<Collider2D>();
			List<Rigidbody2D> bodies = new List<Rigidbody2D>();
			foreach (GameObject go in Engine.all)
			{
				if (!go.InScene || !go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					if (c is Collider2D && ((Collider2D)c).enabled) colliders.Add((Collider2D)c);
					if (c is Rigidbody2D) bodies.Add((Rigidbody2D)c);
				}
			}
			foreach (Rigidbody2D b in bodies)
			{
				if (b.isKinematic) continue;
				// Gravity is a fixed 9.81 downward here; Unity takes it from the project's 2D
				// gravity setting.
				b.velocity = new Vector2(b.velocity.x, b.velocity.y - 9.81f * b.gravityScale * dt);
				b.transform.Translate(new Vector3(b.velocity.x * dt, b.velocity.y * dt, 0));
			}
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>();
			foreach (Collider2D a in colliders)
			{
				if (a.GetComponent(typeof(Rigidbody2D)) == null) continue;
				foreach (Collider2D b in colliders)
				{
					if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
					bool bodyB = b.GetComponent(typeof(Rigidbody2D)) != null;
					if (bodyB && a.GetHashCode() > b.GetHashCode()) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) entered.Add((a, b));
				}
			}
			touching = now;
			foreach ((Collider2D a, Collider2D b) in entered)
			{
				Engine.SendEvent(a.gameObject, "OnCollisionEnter2D", new object[] { new Collision2D { other = b.gameObject } });
				Engine.SendEvent(b.gameObject, "OnCollisionEnter2D", new object[] { new Collision2D { other = a.gameObject } });
			}
		}
	}
}
