// Stand-in for the Unity engine: objects, game objects, components and transforms. No renderer or physics
// engine behind them; the host (example/ and the tests) drives them through Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type[] types;
		public RequireComponent(Type t) { types = new[] { t }; }
		public RequireComponent(Type t, Type t2) { types = new[] { t, t2 }; }
	}
	public class ExecuteInEditMode : Attribute { }

	public class Object
	{
		string _name = "";
		internal bool destroyed;
		internal virtual bool dead => destroyed;
		public virtual string name { get => _name; set => _name = value; }

		// The engine's null rule: a destroyed object equals null and converts to false.
		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.dead, bn = b is null || b.dead;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !(o is null) && !o.dead;
		public override bool Equals(object o) => o is Object u ? this == u : o is null && dead;
		public override int GetHashCode() => base.GetHashCode();
		/// <summary>
		/// Only the name is returned here. Unity's Object.ToString appends the type in parentheses,
		/// as in "Player (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() => name;
		internal Object Copy() => (Object)MemberwiseClone();

		public static Object Instantiate(Object original) => Host.Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Clone(original, position, rotation);
		public static void Destroy(Object obj) => Host.Destroy(obj, 0);
		public static void Destroy(Object obj, float t) => Host.Destroy(obj, t);
		public static void DontDestroyOnLoad(Object obj)
		{
			var go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go) go.transform.root.gameObject.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool template, kept;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.Register(this);
		}
		internal GameObject(string name, bool unregistered) { this.name = name; }

		internal void Attach(Component c) { c.go = this; components.Add(c); }
		internal bool live { get { var r = transform.root.gameObject; return !dead && !r.template && !r.dead; } }

		public GameObject gameObject => this;
		public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		public T GetComponent<T>() where T : Component => GetComponent(typeof(T)) as T;
		public Component[] GetComponents(Type type) => components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (var t in r.types)
					if (!GetComponent(t)) AddComponent(t);
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Host.Added(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
		public Camera camera => GetComponent<Camera>();

		public void SendMessage(string methodName) => Host.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => Host.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => Host.Send(this, methodName, null, false, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => Host.Send(this, methodName, value, true, options);
		public void BroadcastMessage(string methodName) => Host.Broadcast(this, methodName, null, false, SendMessageOptions.RequireReceiver);
		public void BroadcastMessage(string methodName, object value) => Host.Broadcast(this, methodName, value, true, SendMessageOptions.RequireReceiver);
		public void BroadcastMessage(string methodName, SendMessageOptions options) => Host.Broadcast(this, methodName, null, false, options);
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) => Host.Broadcast(this, methodName, value, true, options);

		public static GameObject Find(string name)
		{
			// Leading and trailing slashes are trimmed, so "/Hand" finds any object named Hand. In
			// Unity, a leading slash limits the match to objects without a parent.
			var parts = name.Trim('/').Split('/');
			var root = Host.Live.FirstOrDefault(g => g.name == parts[0] && (parts.Length == 1 || g.transform.parent == null));
			if (root is null || parts.Length == 1) return root;
			var t = root.transform.Find(string.Join("/", parts.Skip(1)));
			return t ? t.gameObject : null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal override bool dead => destroyed || go is null || go.destroyed;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag { get => go.tag; set => go.tag = value; }
		public override string name { get => go.name; set => go.name = value; }

		public Renderer renderer => go.renderer;
		public Collider collider => go.collider;
		public AudioSource audio => go.audio;
		public Rigidbody rigidbody => go.rigidbody;
		public ParticleSystem particleSystem => go.particleSystem;
		public Camera camera => go.camera;

		public Component GetComponent(Type type) => go.GetComponent(type);
		public T GetComponent<T>() where T : Component => go.GetComponent<T>();
		public Component[] GetComponents(Type type) => go.GetComponents(type);
		public void SendMessage(string methodName) => go.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
		public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => go.SendMessage(methodName, value, options);
		public void BroadcastMessage(string methodName) => go.BroadcastMessage(methodName);
		public void BroadcastMessage(string methodName, object value) => go.BroadcastMessage(methodName, value);
		public void BroadcastMessage(string methodName, SendMessageOptions options) => go.BroadcastMessage(methodName, options);
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) => go.BroadcastMessage(methodName, value, options);
	}

	public class Behaviour : Component
	{
		public virtual bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public static void print(object message) => Debug.Log(message);
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float resumeAt;
		internal Coroutine waitFor;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Transform : Component, IEnumerable
	{
		Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get => _parent;
			set
			{
				var p = position; var r = rotation; var s = lossyScale;
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
				var ps = value ? value.lossyScale : Vector3.one;
				localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
			}
		}
		internal void SetParentRaw(Transform p) { _parent = p; p?.children.Add(this); }
		public Transform root => _parent ? _parent.root : this;
		public Transform GetChild(int i) => children[i];
		public int childCount => children.Count;
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		public Vector3 TransformPoint(Vector3 p)
		{
			var w = localRotation * Vector3.Scale(localScale, p) + localPosition;
			return _parent ? _parent.TransformPoint(w) : w;
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			var l = _parent ? _parent.InverseTransformPoint(p) : p;
			var v = Quaternion.Inverse(localRotation) * (l - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}
		public Vector3 position
		{
			get => _parent ? _parent.TransformPoint(localPosition) : localPosition;
			set => localPosition = _parent ? _parent.InverseTransformPoint(value) : value;
		}
		public Quaternion rotation
		{
			get => _parent ? _parent.rotation * localRotation : localRotation;
			set => localRotation = _parent ? Quaternion.Inverse(_parent.rotation) * value : value;
		}
		/// <summary>
		/// Scales are multiplied per axis, and rotations are ignored. Unity derives lossyScale from
		/// the world matrix, so a rotated parent with uneven scale gives a different value there.
		/// </summary>
		public Vector3 lossyScale => _parent ? Vector3.Scale(_parent.lossyScale, localScale) : localScale;
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;

		public void Rotate(Vector3 eulers) => Rotate(eulers, Space.Self);
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			var q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (var part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => !c.dead && c.name == part);
				if (t is null) return null;
			}
			return t;
		}
		public Transform FindChild(string name) => Find(name);
	}
}
