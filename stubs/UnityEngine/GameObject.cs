// Stand-in for the Unity engine (UnityEngine.GameObject): tags, active flags, components, Find,
// SendMessage and BroadcastMessage by reflection.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		internal bool asset;
		bool selfActive = true;

		public string tag = "Untagged";
		/// <summary>
		/// Any int is kept here; Unity accepts only layers 0 to 31.
		/// </summary>
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.Attach(this);
			components.Add(transform);
			Engine.Register(this);
		}

		public bool activeSelf
		{
			get { return selfActive; }
			internal set { selfActive = value; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !selfActive) return false;
				Transform p = transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			bool parentActive = transform.parent == null || transform.parent.gameObject.activeInHierarchy;
			selfActive = value;
			if (!parentActive) return;
			if (value) Activate(); else Deactivate();
		}

		// Awake and OnEnable for this object and its children, parents first, as Unity does.
		internal void Activate()
		{
			if (Engine.loading > 0 || asset || !activeInHierarchy) return;
			foreach (Component c in components.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b != null && !b.destroyed) b.Wake();
			}
			foreach (Transform child in transform.Children()) child.gameObject.Activate();
		}

		internal void Deactivate()
		{
			foreach (Transform child in transform.Children())
			{
				if (child.gameObject.activeSelf) child.gameObject.Deactivate();
			}
			foreach (Component c in components.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b != null) b.Sleep(true);
			}
		}

		public bool CompareTag(string value) { return tag == value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = AddComponentQuiet(type);
			var b = c as MonoBehaviour;
			if (b != null && Engine.loading == 0 && !asset && activeInHierarchy) b.Wake();
			return c;
		}

		internal Component AddComponentQuiet(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.Attach(this);
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && c is T) return c as T;
			}
			return null;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			var found = new List<T>();
			foreach (Component c in components)
			{
				if (!c.destroyed && c is T) found.Add(c as T);
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			if (!activeInHierarchy) return null;
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in transform.Children())
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			var found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}

		void Collect<T>(List<T> found, bool includeInactive) where T : class
		{
			if (!includeInactive && !activeInHierarchy) return;
			found.AddRange(GetComponents<T>());
			foreach (Transform child in transform.Children()) child.gameObject.Collect(found, includeInactive);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b != null && !b.destroyed && b.Receive(methodName, value)) received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }

		public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
			foreach (Transform child in transform.Children()) child.gameObject.BroadcastMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.Live())
			{
				// Compares the whole name, so a name holding '/' is not read as a path down the
				// hierarchy, as Unity's Find reads it.
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.Live())
			{
				// Any tag string is accepted: one no object carries gives null here and an empty
				// array in FindGameObjectsWithTag, while Unity throws for a tag not defined in its
				// tag list.
				if (go.tag == tag && go.activeInHierarchy) return go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (GameObject go in Engine.Live())
			{
				if (go.tag == tag && go.activeInHierarchy) found.Add(go);
			}
			return found.ToArray();
		}
	}
}
