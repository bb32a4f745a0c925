// Stand-in for the Unity engine's player loop: the host calls Frame() once a frame. Start,
// FixedUpdate with triggers, Update, Invoke, coroutines, LateUpdate, end of frame (destroys and
// scene loads) run in Unity's order. Scenes are built by the host through SceneBuilder.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float time;
			public float repeat;
		}

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly Dictionary<Object, float> delayedDestroys = new Dictionary<Object, float>();
		static readonly HashSet<long> touching = new HashSet<long>();
		static float fixedTime;
		static string pendingScene;
		internal static int loading;

		/// <summary>Builds the named scene's objects; set by the host.</summary>
		public static Action<string> SceneBuilder;

		/// <summary>The scenes in build order, for LoadLevel(int) and loadedLevel.</summary>
		public static string[] BuildOrder = new string[0];

		/// <summary>
		/// Each frame moves game time on by this fixed 1/30 second times Time.timeScale, however
		/// much real time passed; Unity takes deltaTime from the real length of the frame instead.
		/// </summary>
		public const float FrameTime = 1f / 30f;

		internal static void Register(GameObject go) { objects.Add(go); }

		/// <summary>Makes the object a prefab: outside every scene, never started, only copied by Instantiate.</summary>
		public static void Prefab(GameObject go)
		{
			go.asset = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.Children()) Prefab(child.gameObject);
		}

		internal static List<GameObject> Live()
		{
			var live = new List<GameObject>();
			foreach (GameObject go in objects)
			{
				if (!go.destroyed) live.Add(go);
			}
			return live;
		}

		/// <summary>Builds a scene now: every object not kept by DontDestroyOnLoad goes first.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in Live())
			{
				if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			}
			Application.loadedLevelName = name;
			Application.loadedLevel = Array.IndexOf(BuildOrder, name);
			var before = new HashSet<GameObject>(objects);
			loading++;
			try { SceneBuilder(name); }
			finally { loading--; }
			foreach (GameObject go in Live())
			{
				if (!before.Contains(go) && go.transform.parent == null) go.Activate();
			}
		}

		internal static void RequestLoad(string name) { pendingScene = name; }

		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			// Each starts a script before the first thing it runs of it: every Start comes first.
			Each(b => { });
			fixedTime += Time.deltaTime;
			float frameDelta = Time.deltaTime;
			while (fixedTime >= Time.fixedDeltaTime)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Each(b => b.Call("FixedUpdate"));
				Triggers();
				Resume(c => c.waitingFor is WaitForFixedUpdate);
			}
			Time.deltaTime = frameDelta;
			Each(b => b.Call("Update"));
			RunInvokes();
			// Only null, WaitForSeconds and a finished Coroutine let a routine go on here, next to
			// the fixed-update and end-of-frame checks; a routine that yields any other value,
			// such as a number, is never resumed, while Unity resumes it on the next frame.
			Resume(c => c.waitingFor == null || (c.waitingFor is WaitForSeconds && Time.time >= c.resumeAt) || (c.waitingFor is Coroutine && ((Coroutine)c.waitingFor).done));
			Each(b => b.Call("LateUpdate"));
			Input.EndFrame();
			Screen.EndFrame();
			Resume(c => c.waitingFor is WaitForEndOfFrame);
			foreach (var pair in new List<KeyValuePair<Object, float>>(delayedDestroys))
			{
				if (pair.Value <= Time.time) { delayedDestroys.Remove(pair.Key); destroyQueue.Add(pair.Key); }
			}
			foreach (Object obj in destroyQueue.ToArray()) DestroyNow(obj);
			destroyQueue.Clear();
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				LoadScene(scene);
			}
		}

		/// <summary>OnApplicationQuit to every script, as the player does when it closes.</summary>
		public static void Quit()
		{
			foreach (GameObject go in Live())
			{
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour) ((MonoBehaviour)c).Call("OnApplicationQuit");
				}
			}
		}

		static void Each(Action<MonoBehaviour> action)
		{
			foreach (GameObject go in Live())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					var b = c as MonoBehaviour;
					if (b == null || b.destroyed || !b.enabled || !b.awoken || !go.activeInHierarchy) continue;
					// Start before its first update, also for a script that came in during this frame.
					if (!b.started) { b.started = true; b.Call("Start"); }
					if (!b.destroyed && b.enabled && go.activeInHierarchy) action(b);
				}
			}
		}

		internal static void QueueDestroy(Object obj) { destroyQueue.Add(obj); }

		internal static void QueueDestroy(Object obj, float delay) { delayedDestroys[obj] = Time.time + delay; }

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			var go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.Children()) DestroyNow(child.gameObject);
				if (go.activeInHierarchy)
				{
					foreach (Component c in go.components.ToArray())
					{
						if (c is MonoBehaviour) ((MonoBehaviour)c).Sleep(true);
					}
				}
				foreach (Component c in go.components.ToArray()) DestroyComponent(c);
				go.destroyed = true;
				go.transform.SetParentQuiet(null);
				objects.Remove(go);
				return;
			}
			var component = (Component)obj;
			if (component is MonoBehaviour && component.gameObject.activeInHierarchy) ((MonoBehaviour)component).Sleep(true);
			DestroyComponent(component);
			component.gameObject.components.Remove(component);
		}

		static void DestroyComponent(Component c)
		{
			var b = c as MonoBehaviour;
			if (b != null)
			{
				StopCoroutines(b, null);
				CancelInvoke(b, null);
				if (b.awoken) b.Call("OnDestroy");
			}
			c.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			var c = new Coroutine { owner = owner, methodName = methodName };
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner == owner && (methodName == null || c.methodName == methodName)) { c.done = true; coroutines.Remove(c); }
			}
		}

		// Runs a coroutine to its next yield; a yielded IEnumerator runs nested, as in Unity.
		static void Step(Coroutine c)
		{
			c.lastFrame = Time.frameCount;
			while (!c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; c.stack.Clear(); }
				if (!more)
				{
					if (c.stack.Count > 0) c.stack.Pop();
					if (c.stack.Count == 0) { c.done = true; coroutines.Remove(c); }
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator) { c.stack.Push((IEnumerator)current); continue; }
				c.waitingFor = current;
				if (current is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)current).seconds;
				return;
			}
		}

		static void Resume(Predicate<Coroutine> ready)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.owner.destroyed || c.lastFrame == Time.frameCount && !(c.waitingFor is YieldInstruction)) continue;
				if (!c.owner.gameObject.activeInHierarchy) continue;
				if (ready(c)) Step(c);
			}
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
		{
			invocations.Add(new Invocation { target = target, method = method, time = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invocations.RemoveAll(i => i.target == target && (method == null || i.method == method));
		}

		internal static bool IsInvoking(MonoBehaviour target, string method)
		{
			return invocations.Exists(i => i.target == target && i.method == method);
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invocations.ToArray())
			{
				if (i.time > Time.time || !invocations.Contains(i)) continue;
				if (i.repeat > 0) i.time += i.repeat; else invocations.Remove(i);
				if (!i.target.destroyed) i.target.Call(i.method);
			}
		}

		// Triggers between enabled colliders whose boxes overlap, once a fixed step.
		static void Triggers()
		{
			var colliders = new List<Collider>();
			foreach (GameObject go in Live())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Collider c in go.GetComponents<Collider>())
				{
					if (c.enabled) colliders.Add(c);
				}
			}
			var now = new HashSet<long>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// Unlike Unity, no Rigidbody and no trigger flag is needed: any two enabled
					// colliders on different active objects whose axis-aligned boxes overlap or
					// just touch get trigger messages each fixed step, and a collider that is not
					// a BoxCollider counts as a single point at its position.
					if (a.gameObject == b.gameObject || !a.bounds.Intersects(b.bounds)) continue;
					long key = Key(a, b);
					now.Add(key);
					string message = touching.Contains(key) ? "OnTriggerStay" : "OnTriggerEnter";
					Notify(a, b, message);
					Notify(b, a, message);
				}
			}
			foreach (long key in touching)
			{
				if (now.Contains(key)) continue;
				Collider a = Find(colliders, (int)(key >> 32)), b = Find(colliders, (int)key);
				if (a != null && b != null) { Notify(a, b, "OnTriggerExit"); Notify(b, a, "OnTriggerExit"); }
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		static long Key(Collider a, Collider b)
		{
			int x = Math.Min(a.GetInstanceID(), b.GetInstanceID()), y = Math.Max(a.GetInstanceID(), b.GetInstanceID());
			return ((long)x << 32) | (uint)y;
		}

		static Collider Find(List<Collider> colliders, int id)
		{
			return colliders.Find(c => c.GetInstanceID() == id);
		}

		static void Notify(Collider self, Collider other, string message)
		{
			// A collider turned off or an object deactivated earlier in this step takes part no more.
			if (self.destroyed || other.destroyed || !self.enabled || !other.enabled || !self.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy) return;
			foreach (Component c in self.gameObject.components.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b != null && b.enabled && !b.destroyed) b.Call(message, other);
			}
		}
	}
}
