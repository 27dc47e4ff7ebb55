// Plain stand-in for the Unity engine (not the engine itself): the frame loop, scene loading,
// Invoke, coroutines, SendMessage and Instantiate. Engine's public members are for the host and
// the tests only; the game's scripts never call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Builds scenes and runs frames in a fixed order: Start, then FixedUpdate, Update, due Invoke
	/// calls, coroutines and queued destroys, with any requested scene loaded last.
	/// </summary>
	public static class Engine
	{
		internal class Pending { public MonoBehaviour owner; public string method; public float at, rate; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<float, Object>> destroyQueue = new List<KeyValuePair<float, Object>>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static List<MonoBehaviour> deferred;
		internal static string sceneToLoad;
		internal static string loadedScene = "";
		static int frame;

		/// <summary>Exceptions thrown by scripts' callbacks; logged and passed over, as Unity does.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		/// <summary>Clears every object, scene, pending call, saved pref and the clock.</summary>
		public static void Reset()
		{
			// The scene's scripts are disabled first, as an unload does, so they leave static events.
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed && go.transform.parent == null && go.activeInHierarchy) Deactivated(go);
			foreach (GameObject go in objects) { go.destroyed = true; go.components.ForEach(c => c.destroyed = true); }
			objects.Clear(); destroyQueue.Clear(); invokes.Clear(); coroutines.Clear(); scenes.Clear(); errors.Clear();
			lock (Debug.lines) Debug.lines.Clear();
			deferred = null; sceneToLoad = null; loadedScene = ""; frame = 0;
			Time.time = 0; Time.deltaTime = 0;
			PlayerPrefs.DeleteAll();
			Input.Clear();
		}

		/// <summary>Registers a scene's builder; the build order is the order of registration.</summary>
		public static void AddScene(string name, Action builder) { scenes.Add(new KeyValuePair<string, Action>(name, builder)); }

		/// <summary>Runs a builder as a scene load does: Awake and OnEnable wait until every object is made and wired.</summary>
		public static void Build(Action builder)
		{
			List<MonoBehaviour> outer = deferred;
			deferred = new List<MonoBehaviour>();
			try { builder(); }
			finally
			{
				List<MonoBehaviour> made = deferred;
				deferred = outer;
				foreach (MonoBehaviour mb in made) if (!mb.destroyed && mb.go.activeInHierarchy) Wake(mb);
			}
		}

		/// <summary>Loads a scene by name or build index at once, as the end of a frame would.</summary>
		public static void Load(string name)
		{
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings."); return; }
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keep) DestroyNow(go);
			loadedScene = name;
			Build(scenes[index].Value);
		}
		internal static string SceneName(int index) { return index >= 0 && index < scenes.Count ? scenes[index].Key : null; }

		/// <summary>Advances game time by dt and runs one frame.</summary>
		public static void Frame(float dt)
		{
			Time.deltaTime = dt;
			Time.time += dt;
			frame++;
			foreach (MonoBehaviour mb in Scripts()) if (!mb.started && Runs(mb)) { mb.started = true; Run(mb, "Start"); }
			// FixedUpdate runs exactly once per Frame whatever dt is, while Unity runs it on its
			// fixed timestep, zero or more times in a frame.
			foreach (MonoBehaviour mb in Scripts()) if (mb.started && Runs(mb)) Run(mb, "FixedUpdate");
			foreach (MonoBehaviour mb in Scripts()) if (mb.started && Runs(mb)) Run(mb, "Update");
			foreach (Pending p in invokes.ToArray())
			{
				if (p.at > Time.time + 1e-4f || !invokes.Contains(p)) continue;
				if (p.rate < 0) invokes.Remove(p); else p.at += p.rate;
				if (!p.owner.destroyed) Call(p.owner, p.method, null, false);
			}
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.resumeFrame < frame && c.resumeAt <= Time.time + 1e-4f && (c.waitFor == null || c.waitFor.done)) Step(c);
			coroutines.RemoveAll(c => c.done);
			foreach (KeyValuePair<float, Object> d in destroyQueue.ToArray())
				if (d.Key <= Time.time + 1e-4f) { destroyQueue.Remove(d); DestroyNow(d.Value); }
			objects.RemoveAll(o => o.destroyed);
			foreach (GameObject go in objects) go.components.RemoveAll(c => c.destroyed);
			Input.EndFrame();
			if (sceneToLoad != null) { string next = sceneToLoad; sceneToLoad = null; Load(next); }
		}

		/// <summary>Runs frames of dt (default 1/30 s) until the given game time has passed.</summary>
		public static void Run(float seconds, float dt = 1 / 30f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
		}

		/// <summary>A tap on an object, as Unity sends it to the object under the pointer; an inactive one takes none.</summary>
		public static void Tap(GameObject target)
		{
			// All three mouse messages arrive in one call and no collider is needed, whereas Unity
			// sends them as the button goes down and later up, and only to objects that have a
			// Collider.
			if (!target.activeInHierarchy) return;
			foreach (string m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton" }) Send(target, m, null, false, false);
		}

		internal static IEnumerable<GameObject> Live() { return objects.FindAll(o => !o.destroyed); }
		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray()) foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
			return all;
		}
		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.awoken && mb.enabled && mb.go.activeInHierarchy; }

		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			if (deferred != null) deferred.Add(mb);
			else if (c.go.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Run(mb, "Awake"); }
			if (!mb.destroyed && mb.enabled && mb.go.activeInHierarchy && !mb.onEnableCalled) Enable(mb);
		}
		internal static void Enable(MonoBehaviour mb) { mb.onEnableCalled = true; Run(mb, "OnEnable"); }
		internal static void Disable(MonoBehaviour mb)
		{
			if (!mb.onEnableCalled) return;
			mb.onEnableCalled = false;
			Run(mb, "OnDisable");
		}

		static IEnumerable<MonoBehaviour> Tree(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour && !c.destroyed) yield return (MonoBehaviour)c;
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) foreach (MonoBehaviour mb in Tree(child.gameObject)) yield return mb;
		}
		internal static void Activated(GameObject go)
		{
			foreach (MonoBehaviour mb in new List<MonoBehaviour>(Tree(go)))
				if (mb.go.activeInHierarchy && (deferred == null || !deferred.Contains(mb))) Wake(mb);
		}
		internal static void Deactivated(GameObject go)
		{
			foreach (MonoBehaviour mb in new List<MonoBehaviour>(Tree(go)))
			{
				coroutines.ForEach(c => { if (c.owner == (object)mb) c.done = true; });
				Disable(mb);
			}
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				if (go.activeInHierarchy) Deactivated(go);
				foreach (Component c in go.components.ToArray()) DestroyNow(c);
				go.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				return;
			}
			MonoBehaviour mb = o as MonoBehaviour;
			if (mb != null)
			{
				if (mb.go.activeInHierarchy) Disable(mb);
				coroutines.ForEach(c => { if (c.owner == (object)mb) c.done = true; });
				invokes.RemoveAll(p => p.owner == (object)mb);
				if (mb.awoken) Run(mb, "OnDestroy");
			}
			o.destroyed = true;
		}

		// ---- calls by name, as Unity makes them ----

		static MethodInfo Find(Type type, string method, bool withArg)
		{
			MethodInfo best = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != method || m.GetParameters().Length > 1) continue;
					if (m.GetParameters().Length == (withArg ? 1 : 0)) return m;
					if (best == null) best = m;
				}
			return best;
		}

		/// <summary>Calls the named method on one script; returns what it returned.</summary>
		internal static object Call(MonoBehaviour mb, string method, object arg, bool withArg)
		{
			MethodInfo m = Find(mb.GetType(), method, withArg);
			if (m == null) { Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + method + " couldn't be called."); return null; }
			return Invoke(mb, m, arg);
		}
		static object Invoke(MonoBehaviour mb, MethodInfo m, object arg)
		{
			try { return m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Fail(e.InnerException); return null; }
		}
		internal static void Fail(Exception e)
		{
			errors.Add(e);
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		/// <summary>Runs a lifecycle method if the script has one; an IEnumerator result runs as a coroutine.</summary>
		static void Run(MonoBehaviour mb, string method)
		{
			MethodInfo m = Find(mb.GetType(), method, false);
			if (m == null || m.GetParameters().Length != 0) return;
			IEnumerator routine = Invoke(mb, m, null) as IEnumerator;
			if (routine != null) mb.StartCoroutine(routine);
		}

		internal static void Send(GameObject go, string method, object arg, bool withArg, bool requireReceiver)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				MethodInfo m = Find(mb.GetType(), method, withArg);
				if (m == null) continue;
				received = true;
				IEnumerator routine = Invoke(mb, m, arg) as IEnumerator;
				if (routine != null) mb.StartCoroutine(routine);
			}
			if (!received && requireReceiver) Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		// ---- coroutines ----

		internal static void Step(Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Fail(e); c.done = true; return; }
				if (!more) { c.stack.Pop(); continue; }
				object y = top.Current;
				c.resumeFrame = frame;
				c.resumeAt = 0;
				c.waitFor = null;
				if (y is WaitForSeconds) { c.resumeAt = Time.time + ((WaitForSeconds)y).seconds; return; }
				if (y is Coroutine) { c.waitFor = (Coroutine)y; return; }
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				return;
			}
			c.done = true;
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Action<Transform> place)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<MonoBehaviour> outer = deferred;
			deferred = new List<MonoBehaviour>();
			GameObject copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map) if (pair.Value is Component) Remap(pair.Value, map);
			if (place != null) place(copy.transform);
			List<MonoBehaviour> made = deferred;
			deferred = outer;
			foreach (MonoBehaviour mb in made) Added(mb);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			map[source] = copy;
			Transform t = copy.transform;
			t.localPosition = source.transform.localPosition;
			t.localScale = source.transform.localScale;
			t.eulerAngles = source.transform.eulerAngles;
			map[source.transform] = t;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				// MemberwiseClone copies every field, private and non-serialized ones too, whereas
				// Unity's Instantiate copies only serialized fields and leaves the rest at their
				// initial values.
				Component cc = (Component)c.Copy();
				cc.go = copy;
				if (cc is MonoBehaviour) { MonoBehaviour mb = (MonoBehaviour)cc; mb.awoken = mb.onEnableCalled = mb.started = false; }
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children.ToArray())
			{
				if (child.gameObject.destroyed) continue;
				GameObject cchild = CopyTree(child.gameObject, map);
				cchild.transform.parent = t;
				cchild.transform.localPosition = child.localPosition;
			}
			foreach (Component c in copy.components) if (c is MonoBehaviour) deferred.Add((MonoBehaviour)c);
			return copy;
		}

		/// <summary>Fields that point inside the copied hierarchy point at the copies; arrays and lists are copied.</summary>
		static void Remap(Object target, Dictionary<Object, Object> map)
		{
			for (Type t = target.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.DeclaringType.Assembly == typeof(Engine).Assembly && f.DeclaringType.Namespace == "UnityEngine") continue;
					object v = f.GetValue(target);
					if (v is Object && map.ContainsKey((Object)v)) f.SetValue(target, map[(Object)v]);
					else if (v is Array)
					{
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++)
						{
							Object o = a.GetValue(i) as Object;
							if (!ReferenceEquals(o, null) && map.ContainsKey(o)) a.SetValue(map[o], i);
						}
						f.SetValue(target, a);
					}
					else if (v is IList && v.GetType().IsGenericType)
					{
						IList l = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in (IList)v) l.Add(e is Object && map.ContainsKey((Object)e) ? map[(Object)e] : e);
						f.SetValue(target, l);
					}
				}
		}
	}

}
