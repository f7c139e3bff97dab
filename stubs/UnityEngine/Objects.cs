// Stand-in for the Unity engine: objects, the scene tree, components and their lookup.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private string objectName = "";
		internal bool destroyed;

		// A component's name is its object's name, as in Unity.
		public string name
		{
			get
			{
				Component c = this as Component;
				return c != null && c.owner != null ? c.owner.name : objectName;
			}
			set
			{
				Component c = this as Component;
				if (c != null && c.owner != null) c.owner.name = value;
				else objectName = value;
			}
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public override bool Equals(object other)
		{
			return (object)this == other;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			return Cloner.Clone(go, go.transform.position);
		}

		/// <summary>
		/// The rotation argument is ignored here because Quaternion holds nothing; Unity applies
		/// the rotation to the clone.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = original is Component ? ((Component)original).gameObject : (GameObject)original;
			return Cloner.Clone(go, position);
		}

		/// <summary>
		/// Only a GameObject is queued, so passing a component does nothing in this stub; Unity
		/// removes that component from its object.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null) Engine.destroyQueue.Add(go);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool isPrefab;
		private Transform myTransform;

		public GameObject(string name)
		{
			this.name = name;
			myTransform = new Transform();
			myTransform.owner = this;
			components.Add(myTransform);
			Engine.all.Add(this);
		}

		public Transform transform
		{
			get { return myTransform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		internal bool InScene
		{
			get { return !destroyed && !Root.isPrefab; }
		}

		internal GameObject Root
		{
			get
			{
				Transform t = myTransform;
				while (t.parentTransform != null) t = t.parentTransform;
				return t.owner;
			}
		}

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = myTransform; t != null; t = t.parentTransform)
					if (!t.owner.activeSelf) return false;
				return !destroyed;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool before = activeInHierarchy;
			activeSelf = value;
			bool after = activeInHierarchy;
			if (before != after && InScene) Engine.ActiveChanged(this, after);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.all)
				if (go.name == name && go.InScene && go.activeInHierarchy) return go;
			return null;
		}

		// Used by the host to build the scene and its prefabs, as the Unity editor would.
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			if (c is MonoBehaviour && InScene && activeInHierarchy && !Engine.loading) Engine.Wake((MonoBehaviour)c);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					if (t.Name == type) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> found = new List<Component>();
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) found.Add(c);
			return found.ToArray();
		}

		public Component GetComponentInChildren(Type type)
		{
			if (!activeInHierarchy) return null;
			Component c = GetComponent(type);
			if (c != null) return c;
			foreach (Transform child in myTransform.children)
			{
				c = child.owner.GetComponentInChildren(type);
				if (c != null) return c;
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return (T)GetComponentInChildren(typeof(T));
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			CollectInChildren(found);
			return found.ToArray();
		}

		private void CollectInChildren<T>(List<T> found) where T : Component
		{
			if (!activeSelf) return;
			foreach (Component c in components)
				if (c is T) found.Add((T)c);
			foreach (Transform child in myTransform.children) child.owner.CollectInChildren(found);
		}

		public void SendMessage(string methodName)
		{
			Engine.SendMessage(this, methodName, null, false);
		}

		public void SendMessage(string methodName, object value)
		{
			Engine.SendMessage(this, methodName, value, true);
		}

		/// <summary>
		/// The options argument is ignored, so DontRequireReceiver still logs the missing-receiver
		/// error; Unity stays silent with that option.
		/// </summary>
		public void SendMessage(string methodName, SendMessageOptions options)
		{
			Engine.SendMessage(this, methodName, null, false);
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public Renderer renderer
		{
			get
			{
				// A text or particle object has its renderer beside it, as in Unity.
				Renderer r = (Renderer)owner.GetComponent(typeof(Renderer));
				// Any object without a Renderer gets a new one attached on first access here;
				// Unity returns null in that case.
				if (r == null)
				{
					r = new Renderer();
					owner.Attach(r);
				}
				return r;
			}
		}

		public GUIText guiText
		{
			get { return (GUIText)owner.GetComponent(typeof(GUIText)); }
		}

		public Camera camera
		{
			get { return (Camera)owner.GetComponent(typeof(Camera)); }
		}

		public Component GetComponent(Type type)
		{
			return owner.GetComponent(type);
		}

		public Component GetComponent(string type)
		{
			return owner.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		public Component[] GetComponents(Type type)
		{
			return owner.GetComponents(type);
		}

		public Component GetComponentInChildren(Type type)
		{
			return owner.GetComponentInChildren(type);
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return owner.GetComponentsInChildren<T>();
		}

		public void SendMessage(string methodName)
		{
			owner.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			owner.SendMessage(methodName, value);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			owner.SendMessage(methodName, options);
		}
	}

	// Positions and scales only: the scripts never rotate anything.
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		private Vector3 local = Vector3.zero;
		private Vector3 scale = new Vector3(1, 1, 1);

		public Vector3 localPosition
		{
			get { return local; }
			set { local = value; }
		}

		public Vector3 localScale
		{
			get { return scale; }
			set { scale = value; }
		}

		internal Vector3 lossyScale
		{
			get
			{
				if (parentTransform == null) return scale;
				Vector3 p = parentTransform.lossyScale;
				return new Vector3(p.x * scale.x, p.y * scale.y, p.z * scale.z);
			}
		}

		public Vector3 position
		{
			get
			{
				if (parentTransform == null) return local;
				Vector3 p = parentTransform.position;
				Vector3 s = parentTransform.lossyScale;
				return new Vector3(p.x + s.x * local.x, p.y + s.y * local.y, p.z + s.z * local.z);
			}
			set
			{
				if (parentTransform == null)
				{
					local = value;
					return;
				}
				Vector3 p = parentTransform.position;
				Vector3 s = parentTransform.lossyScale;
				local = new Vector3(Divide(value.x - p.x, s.x), Divide(value.y - p.y, s.y), Divide(value.z - p.z, s.z));
			}
		}

		private static float Divide(float a, float b)
		{
			return b == 0 ? 0 : a / b;
		}

		public Quaternion rotation
		{
			get { return new Quaternion(); }
		}

		// Setting the parent keeps the world position and scale, as in Unity.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				Vector3 worldScale = lossyScale;
				bool wasActive = owner.activeInHierarchy;
				bool wasInScene = owner.InScene;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
				Vector3 s = value == null ? new Vector3(1, 1, 1) : value.lossyScale;
				scale = new Vector3(Divide(worldScale.x, s.x), Divide(worldScale.y, s.y), Divide(worldScale.z, s.z));
				bool isActive = owner.activeInHierarchy;
				if (owner.InScene && (isActive != wasActive || !wasInScene)) Engine.ActiveChanged(owner, isActive);
			}
		}

		public void Translate(Vector3 translation)
		{
			position = position + translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			// Setting enabled only flips the flag here; Unity calls OnEnable or OnDisable when an
			// awake script on an active object is switched on or off.
			set { isEnabled = value; }
		}
	}
}
