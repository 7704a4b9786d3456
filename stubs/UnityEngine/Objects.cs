// Stand-in for the Unity engine (not Unity's code): objects, components, transforms and the scripts' messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objName = "";
		internal bool isDestroyed;
		public virtual string name { get => objName; set => objName = value; }
		static bool Dead(Object o) => o is null || o.isDestroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);
		public override bool Equals(object o) => o is Object x ? this == x : o is null && isDestroyed;
		public override int GetHashCode() => base.GetHashCode();
		internal object Copy() => MemberwiseClone();

		public static void Destroy(Object o) => Engine.Destroy(o, 0);

		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool selfActive = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		internal void Attach(Component c) { c.go = this; components.Add(c); }

		public bool activeSelf => selfActive;
		public bool activeInHierarchy => selfActive && !isDestroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			bool was = activeInHierarchy;
			selfActive = value;
			if (!was && activeInHierarchy) Engine.Awaken(this);
			if (was && !activeInHierarchy) Engine.StopCoroutinesUnder(this);
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default;
			T c = GetComponent<T>();
			if (c != null) return c;
			foreach (Transform ch in transform.children)
			{
				c = ch.gameObject.GetComponentInChildren<T>();
				if (c != null) return c;
			}
			return default;
		}
		public T AddComponent<T>() where T : Component
		{
			var c = Activator.CreateInstance<T>();
			Attach(c);
			if (!Engine.building && activeInHierarchy) Engine.Awake(c);
			return c;
		}
		/// <summary>A message sent by name to every script on the object (an animation event).</summary>
		internal void SendMessage(string method, object value)
		{
			foreach (var c in components.OfType<MonoBehaviour>().ToList()) Engine.Call(c, method, value);
		}

		public static GameObject Find(string name)
		{
			if (name.Contains('/'))
			{
				string[] parts = name.Trim('/').Split('/');
				foreach (var root in Engine.objects.Where(g => g.transform.parent is null && g.name == parts[0] && g.activeInHierarchy))
				{
					Transform t = root.transform.Find(string.Join("/", parts.Skip(1)));
					if (t && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public override string name { get => go?.name; set { if (go != null) go.name = value; } }
		/// <summary>
		/// Read-only here, unlike Unity, where a component's tag can also be set.
		/// </summary>
		public string tag => go.tag;
		public T GetComponent<T>() => go.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		bool on = true;
		/// <summary>
		/// Only stores the flag: unlike Unity, turning it on or off here calls no OnEnable or
		/// OnDisable on the script.
		/// </summary>
		public bool enabled { get => on; set => on = value; }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds { internal float seconds; public WaitForSeconds(float s) { seconds = s; } }
	public class WaitForSecondsRealtime { internal float seconds; public WaitForSecondsRealtime(float s) { seconds = s; } }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void StopAllCoroutines() { foreach (var c in Engine.coroutines) if (c.owner == this) c.done = true; }
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		Vector3 localPos, localScl = Vector3.one;
		Quaternion localRot = Quaternion.identity;
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get => parentT; set => SetParent(value, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
			parentT?.children.Remove(this);
			parentT = p;
			p?.children.Add(this);
			if (worldPositionStays)
			{
				position = wp; rotation = wr;
				Vector3 ps = p ? p.lossyScale : Vector3.one;
				localScl = new Vector3(ps.x != 0 ? ws.x / ps.x : 0, ps.y != 0 ? ws.y / ps.y : 0, ps.z != 0 ? ws.z / ps.z : 0);
			}
		}
		public int childCount => children.Count;
		public Transform GetChild(int i) => children[i];
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (var part in n.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t is null) return null;
			}
			return t;
		}
		public bool IsChildOf(Transform p) => this == p || (parentT && parentT.IsChildOf(p));

		public Vector3 localPosition { get => localPos; set => localPos = value; }
		public Quaternion localRotation { get => localRot; set => localRot = value; }
		public Vector3 localScale { get => localScl; set => localScl = value; }
		public Vector3 position
		{
			get => parentT ? parentT.TransformPoint(localPos) : localPos;
			set => localPos = parentT ? parentT.InverseTransformPoint(value) : value;
		}
		public Quaternion rotation
		{
			get => parentT ? parentT.rotation * localRot : localRot;
			set => localRot = parentT ? Quaternion.Inverse(parentT.rotation) * value : value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => parentT ? Vector3.Scale(parentT.lossyScale, localScl) : localScl;
		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 l = localPos + localRot * Vector3.Scale(localScl, p);
			return parentT ? parentT.TransformPoint(l) : l;
		}
		public Vector3 InverseTransformPoint(Vector3 w)
		{
			Vector3 l = (parentT ? parentT.InverseTransformPoint(w) : w) - localPos;
			l = Quaternion.Inverse(localRot) * l;
			return new Vector3(localScl.x != 0 ? l.x / localScl.x : 0, localScl.y != 0 ? l.y / localScl.y : 0, localScl.z != 0 ? l.z / localScl.z : 0);
		}
		public Vector3 TransformDirection(Vector3 d) => rotation * d;

		// Moves and turns in the object's own space.
		public void Translate(Vector3 v) { position += TransformDirection(v); }
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Rotate(Vector3 e) { localRotation = localRotation * Quaternion.Euler(e); }
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		public void Rotate(Vector3 axis, float angle, Space s)
		{
			if (s == Space.Self) localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
			else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
		}
		public void LookAt(Transform t) { if (t) LookAt(t.position); }
		public void LookAt(Vector3 p) => rotation = Quaternion.LookRotation(p - position);
	}

	/// <summary>
	/// The header text is dropped here, unlike Unity's HeaderAttribute, which keeps it in a header
	/// field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	/// <summary>
	/// The limits are dropped here, unlike Unity's RangeAttribute, which keeps them in min and max
	/// fields.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
}
