// Stands in for the Unity engine's player loop: object registry, script lifecycle, coroutines, frames, plus the host-side API (EngineHost).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static TextWriter Out = Console.Out;
		public static List<string> Printed = new List<string>();
		public static int FrameCount;
		public static bool Loading;

		internal static double time;
		static bool inFrame;

		// The frame now running; between frames, host calls count as part of the frame just run.
		internal static int CurrentFrame => inFrame ? FrameCount : FrameCount - 1;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		static List<Action> nextFrame = new List<Action>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		public static IEnumerable<GameObject> Objects => objects.ToArray();

		public static void Print(string line)
		{
			Out.WriteLine(line);
			Printed.Add(line);
		}

		public static void BeginScene() => Loading = true;

		public static void EndScene()
		{
			Loading = false;
			foreach (var c in components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || !mb.pendingScene) continue;
				mb.pendingScene = false;
				if (mb.gameObject.activeInHierarchy) Wake(mb);
			}
		}

		public static void Frame()
		{
			inFrame = true;
			var scripts = components.OfType<MonoBehaviour>().ToArray();
			foreach (var mb in scripts)
				if (Runs(mb) && !mb.started)
				{
					mb.started = true;
					if (Call(mb, "Start") is IEnumerator e) mb.StartCoroutine(e);
				}
			// FixedUpdate runs exactly once per Frame here; Unity runs it zero or several times
			// per rendered frame, depending on its fixed timestep.
			foreach (var mb in scripts) if (Runs(mb) && mb.started) Call(mb, "FixedUpdate");
			foreach (var mb in scripts) if (Runs(mb) && mb.started) Call(mb, "Update");
			foreach (var c in routines.ToArray())
				if (!c.done && c.owner.gameObject.activeInHierarchy && c.frame < FrameCount && Ready(c)) Step(c);
			foreach (var mb in scripts) if (Runs(mb) && mb.started) Call(mb, "LateUpdate");

			foreach (var c in components.ToArray())
				if (c is Behaviour b && b.enabled && b.gameObject.activeInHierarchy)
				{
					(c as Animation)?.Advance(Time.deltaTime);
					(c as NavMeshAgent)?.Advance(Time.deltaTime);
				}
			CheckTriggers();

			var actions = nextFrame;
			nextFrame = new List<Action>();
			foreach (var a in actions)
				try { a(); } catch (Exception ex) { Debug.LogException(ex); }

			time += Time.deltaTime;
			FrameCount++;
			inFrame = false;
		}

		public static void Frames(int n)
		{
			for (int i = 0; i < n; i++) Frame();
		}

		public static void NextFrame(Action a) => nextFrame.Add(a);

		public static void Reset()
		{
			foreach (var mb in components.OfType<MonoBehaviour>().ToArray()) Sleep(mb);
			objects.Clear();
			components.Clear();
			routines.Clear();
			nextFrame.Clear();
			touching.Clear();
			Printed.Clear();
			time = 0;
			FrameCount = 0;
			Loading = false;
			inFrame = false;
		}

		public static void FillEmpty(object component)
		{
			for (var t = component.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (f.FieldType.IsArray && IsEngineType(f.FieldType.GetElementType()))
					{
						var arr = (Array)f.GetValue(component);
						if (arr == null) continue;
						for (int i = 0; i < arr.Length; i++)
							if (arr.GetValue(i) == null) arr.SetValue(Blank(f.FieldType.GetElementType(), f.Name + "[" + i + "]"), i);
					}
					else if (IsEngineType(f.FieldType) && f.GetValue(component) == null)
						f.SetValue(component, Blank(f.FieldType, f.Name));
				}
		}

		static bool IsEngineType(Type t) => typeof(Object).IsAssignableFrom(t) && t.Assembly == typeof(Object).Assembly && !t.IsAbstract;

		static Object Blank(Type t, string name)
		{
			if (t == typeof(GameObject)) return new GameObject(name);
			if (t == typeof(Transform)) return new GameObject(name).transform;
			if (typeof(Component).IsAssignableFrom(t)) return new GameObject(name).AddComponent(t);
			var o = (Object)Activator.CreateInstance(t, true);
			o.name = name;
			return o;
		}

		// ---- lifecycle ----

		static bool Runs(MonoBehaviour mb) => mb.awake && !mb.pendingScene && mb.enabled && mb.gameObject.activeInHierarchy;

		internal static void Added(Component c)
		{
			components.Add(c);
			if (!(c is MonoBehaviour mb)) return;
			if (Loading) mb.pendingScene = true;
			else if (mb.gameObject.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awake)
			{
				mb.awake = true;
				Call(mb, "Awake");
			}
			if (mb.enabled && !mb.onEnabled && mb.gameObject.activeInHierarchy)
			{
				mb.onEnabled = true;
				Call(mb, "OnEnable");
			}
		}

		static void Sleep(MonoBehaviour mb)
		{
			if (mb.onEnabled)
			{
				mb.onEnabled = false;
				Call(mb, "OnDisable");
			}
		}

		// Snapshot of a subtree's activeInHierarchy, before a change (SetActive, SetParent).
		internal static List<(GameObject, bool)> Activity(GameObject root)
		{
			var list = new List<(GameObject, bool)>();
			void Walk(Transform t)
			{
				list.Add((t.gameObject, t.gameObject.activeInHierarchy));
				foreach (var ch in t.children.ToArray()) Walk(ch);
			}
			Walk(root.transform);
			return list;
		}

		internal static void ActivityChanged(List<(GameObject go, bool was)> before)
		{
			foreach (var (go, was) in before)
			{
				bool now = go.activeInHierarchy;
				if (now == was) continue;
				foreach (var c in go.components.ToArray())
				{
					if (!(c is MonoBehaviour mb) || mb.pendingScene) continue;
					if (now) Wake(mb);
					else
					{
						Sleep(mb);
						mb.StopAllCoroutines();
					}
				}
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (!(b is MonoBehaviour mb) || !mb.awake || mb.pendingScene || !mb.gameObject.activeInHierarchy) return;
			if (mb.enabled) Wake(mb);
			else Sleep(mb);
		}

		static MethodInfo Find(Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name, args), out var m)) return m;
			for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			return methods[(type, name, args)] = m;
		}

		static object Call(MonoBehaviour mb, string name)
		{
			var m = Find(mb.GetType(), name, 0);
			return m == null ? null : Invoke(m, mb, null);
		}

		static object Invoke(MethodInfo m, object target, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
			catch (ArgumentException) { Debug.LogError("Failed to call " + m.DeclaringType.Name + "." + m.Name + ": wrong parameter type"); return null; }
		}

		// SendMessage: every MonoBehaviour on the object with a method of that name, given the value if it takes one parameter.
		internal static bool Send(GameObject go, string name, object value)
		{
			bool found = false;
			foreach (var c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour mb)) continue;
				var m = value != null ? Find(c.GetType(), name, 1) ?? Find(c.GetType(), name, 0) : Find(c.GetType(), name, 0) ?? Find(c.GetType(), name, 1);
				if (m == null) continue;
				found = true;
				var ps = m.GetParameters();
				object arg = value ?? (ps.Length == 1 && ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null);
				Invoke(m, mb, ps.Length == 0 ? null : new[] { arg });
			}
			return found;
		}

		// ---- coroutines ----

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine };
			routines.Add(c);
			Step(c);
			return c;
		}

		internal static void Stop(Coroutine c)
		{
			c.done = true;
			routines.Remove(c);
		}

		static bool Ready(Coroutine c)
		{
			switch (c.wait)
			{
				case WaitForSeconds _: return time + 1e-6 >= c.until;
				case AsyncOperation a: return a.isDone;
				case Coroutine sub: return sub.done;
				default: return true;
			}
		}

		static void Step(Coroutine c)
		{
			bool more = false;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); }
			if (c.done) return;
			if (!more)
			{
				Stop(c);
				if (c.waiter != null && !c.waiter.done) Step(c.waiter);
				return;
			}
			c.frame = CurrentFrame;
			c.wait = c.routine.Current;
			if (c.wait is WaitForSeconds w) c.until = time + w.seconds;
			if (c.wait is IEnumerator nested) c.wait = Start(c.owner, nested);
			if (c.wait is Coroutine sub && !sub.done) sub.waiter = c;
		}

		// ---- trigger enter checks ----

		static void CheckTriggers()
		{
			var cols = components.OfType<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			foreach (var trigger in cols)
			{
				if (!trigger.isTrigger) continue;
				foreach (var other in cols)
					if (other != trigger && trigger.Overlaps(other)) now.Add((trigger, other));
			}
			foreach (var pair in now)
				if (!touching.Contains(pair) && pair.Item1.gameObject.activeInHierarchy) Send(pair.Item1.gameObject, "OnTriggerEnter", pair.Item2);
			touching = now;
		}
	}
}
