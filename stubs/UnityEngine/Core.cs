// Stands in for the Unity engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform, coroutine yields and inspector attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public override string ToString() => name + " (" + GetType().Name + ")";

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
			(T)Clone(original, t =>
			{
				t.position = position;
				t.rotation = rotation;
			});

		internal virtual void AfterClone() { }

		// A copy of the object (with its children and components when it is a GameObject or Component); references into the copied tree point at the copies.
		static Object Clone(Object original, Action<Transform> place)
		{
			var srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null)
			{
				var o = (Object)original.MemberwiseClone();
				o.name = original.name + "(Clone)";
				return o;
			}
			var map = new Dictionary<Object, Object>();
			var before = EngineHost.Loading;
			EngineHost.Loading = true;
			var root = CloneTree(srcGo, map);
			root.name = srcGo.name + "(Clone)";
			place?.Invoke(root.transform);
			EngineHost.Loading = before;
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
					foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
					{
						var v = f.GetValue(c);
						if (v is Object ov && map.TryGetValue(ov, out var nv)) f.SetValue(c, nv);
						else if (v is Object[] arr && f.FieldType.IsArray)
						{
							var copy = (Object[])arr.Clone();
							for (int i = 0; i < copy.Length; i++)
								if (copy[i] != null && map.TryGetValue(copy[i], out var ne)) copy[i] = ne;
							f.SetValue(c, copy);
						}
					}
			if (!before) EngineHost.EndScene();
			return original is GameObject ? root : map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			go.SetActive(src.activeSelf);
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (var c in src.components)
			{
				if (c is Transform) continue;
				// MemberwiseClone copies every field, private and non-serialized ones included,
				// and a List or other non-array reference field stays shared with the original.
				// Unity's Instantiate copies only serialized fields into the new component, so
				// other fields start from their initial values there.
				var copy = (Component)c.MemberwiseClone();
				copy.gameObject = go;
				copy.AfterClone();
				go.components.Add(copy);
				EngineHost.Added(copy);
				map[c] = copy;
			}
			foreach (var child in src.transform.children)
				CloneTree(child.gameObject, map).transform.SetParent(go.transform, false);
			return go;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform { get; }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			EngineHost.objects.Add(this);
			EngineHost.components.Add(transform);
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			var before = EngineHost.Activity(this);
			active = value;
			EngineHost.ActivityChanged(before);
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			EngineHost.Added(c);
			return c;
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!EngineHost.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool found = false;
			void Walk(GameObject go)
			{
				found |= EngineHost.Send(go, methodName, parameter);
				foreach (var child in go.transform.children.ToArray())
					if (child.gameObject.activeSelf) Walk(child.gameObject);
			}
			Walk(this);
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);

		/// <summary>
		/// A tag that no object uses gives null here, as does a tag that was never defined; Unity
		/// throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindWithTag(string tag) => EngineHost.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessage(methodName, value, options);
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				EngineHost.EnabledChanged(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, onEnabled, started, pendingScene;

		public bool useGUILayout { get; set; } = true;

		internal override void AfterClone() => awake = onEnabled = started = pendingScene = false;

		public Coroutine StartCoroutine(IEnumerator routine) => EngineHost.Start(this, routine);

		public void StopAllCoroutines()
		{
			foreach (var c in EngineHost.routines.Where(c => c.owner == this).ToArray()) EngineHost.Stop(c);
		}
	}

	public class Transform : Component
	{
		Vector3 lp, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;
		Transform p;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get => lp; set => lp = value; }
		public Quaternion localRotation { get => lr; set => lr = value; }
		public Vector3 localScale { get => ls; set => ls = value; }

		public Vector3 position
		{
			get => p == null ? lp : p.TransformPoint(lp);
			set => lp = p == null ? value : p.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => p == null ? lr : p.rotation * lr;
			set => lr = p == null ? value : Quaternion.Inverse(p.rotation) * value;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 forward => rotation * Vector3.forward;

		public Transform parent { get => p; set => SetParent(value); }

		public void SetParent(Transform parent) => SetParent(parent, true);

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			var wp = position;
			var wr = rotation;
			var before = EngineHost.Activity(gameObject);
			p?.children.Remove(this);
			p = parent;
			p?.children.Add(this);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
			}
			EngineHost.ActivityChanged(before);
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			var v = lr * Vector3.Scale(ls, point) + lp;
			return p == null ? v : p.TransformPoint(v);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			var v = Quaternion.Inverse(lr) * ((p == null ? point : p.InverseTransformPoint(point)) - lp);
			return new Vector3(v.x / ls.x, v.y / ls.y, v.z / ls.z);
		}

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		public void Translate(Vector3 translation) => position += TransformDirection(translation);

		public void LookAt(Transform target) => LookAt(target, Vector3.up);

		public void LookAt(Transform target, Vector3 worldUp)
		{
			var d = target.position - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp);
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal int frame;
		internal double until;
		internal bool done;
		internal Coroutine waiter;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Done from the frame after the one it was asked in.
	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// The finish frame is fixed when the operation is created, whatever is asked; Unity's
		/// operations finish only when their work is done.
		/// </summary>
		readonly int doneFrame = EngineHost.CurrentFrame + 1;
		public bool isDone => EngineHost.CurrentFrame >= doneFrame;
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		/// <summary>
		/// The header text is dropped in this stub; Unity keeps it in the attribute's header field.
		/// </summary>
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}
