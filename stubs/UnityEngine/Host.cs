// Stand-in for the Unity engine: the host's side of it. The engine's player loop, level loading, messages,
// coroutines, Instantiate's copy, plain trigger physics and the record of what happened, driven by example/ and tests/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct GuiCall
	{
		public string what, content;
		public Rect rect;
		public Color color;
		public override string ToString() => $"{what} {content} {rect} {color}";
	}

	public static class Host
	{
		public static Dictionary<string, Action> Levels = new Dictionary<string, Action>();
		public static List<string> Events = new List<string>();
		public static int Errors;                       // script exceptions, not the engine's own messages
		public static List<GuiCall> Gui = new List<GuiCall>();
		public const float Step = 1 / 30f;

		static List<GameObject> objects = new List<GameObject>();
		static List<Component> awakeQueue = new List<Component>();
		static bool building;
		static List<(Object obj, float at)> doomed = new List<(Object, float)>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		internal static string pendingLevel;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static IEnumerable<GameObject> Live => objects.Where(g => g.live);
		internal static void Register(GameObject g) => objects.Add(g);

		public static void Reset()
		{
			foreach (var g in objects) g.destroyed = true;
			objects.Clear(); awakeQueue.Clear(); doomed.Clear(); coroutines.Clear(); contacts.Clear();
			Events.Clear(); Gui.Clear(); Errors = 0; pendingLevel = null; building = false;
			Time.Reset(); Input.Reset(); Resources.registry.Clear(); PlayerPrefs.Use(null);
			Application.loadedLevelName = "";
		}

		public static void UseData(string dir)
		{
			System.IO.Directory.CreateDirectory(dir);
			Application.dataPath = System.IO.Path.GetFullPath(dir);
			PlayerPrefs.Use(System.IO.Path.Combine(Application.dataPath, "PlayerPrefs.txt"));
		}

		public static GameObject Prefab(string name) => new GameObject(name) { template = true };

		public static void Load(string level)
		{
			pendingLevel = null;
			foreach (var g in objects.ToList())
				if (!g.transform.root.gameObject.kept && !g.dead)
				{
					if (g.live) foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) if (b.awoken) Call(b, "OnDestroy");
					g.destroyed = true;
				}
			objects.RemoveAll(g => g.dead);
			doomed.RemoveAll(d => d.obj.dead);
			coroutines.RemoveAll(c => c.owner.dead);
			Application.loadedLevelName = level;
			if (!Levels.TryGetValue(level, out var build)) { Events.Add("no level " + level); return; }
			Events.Add("load " + level);
			building = true;
			try { Guard(build, "level " + level); }
			finally { building = false; }
			var queue = awakeQueue.ToList();
			awakeQueue.Clear();
			foreach (var c in queue) Awake(c);
			Reap(); // what Awake destroyed (a spare copy of a kept object) is gone before the level's first frame
		}

		internal static void Added(Component c)
		{
			if (building) awakeQueue.Add(c);
			else Awake(c);
		}

		static void Awake(Component c)
		{
			if (c.dead || !c.go.live) return;
			if (c is MonoBehaviour b && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (c is AudioSource a && a.playOnAwake && a.clip) a.Play();
		}

		public static void Run(float seconds)
		{
			int n = Math.Max(1, (int)Math.Round(seconds / Step));
			for (int i = 0; i < n; i++) Frame(Step);
		}

		static List<MonoBehaviour> Scripts() =>
			objects.Where(g => g.live).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		public static void Frame(float dt)
		{
			Time.Advance(dt);
			Input.BeginFrame();
			if (Input.GetMouseButtonDown(0) && Camera.main)
			{
				var hit = Physics.Cast(Camera.main.ScreenPointToRay(Input.mousePosition), float.PositiveInfinity);
				if (hit.collider) Send(hit.collider.gameObject, "OnMouseDown", null, false, SendMessageOptions.DontRequireReceiver);
			}
			foreach (var b in Scripts())
				if (b.awoken && !b.started && b.enabled && !b.dead) { b.started = true; Call(b, "Start"); }
			foreach (var b in Scripts()) if (b.started && b.enabled && !b.dead) Call(b, "Update");
			StepCoroutines();
			foreach (var b in Scripts()) if (b.started && b.enabled && !b.dead) Call(b, "LateUpdate");
			foreach (var g in objects.Where(g => g.live).ToList())
			{
				foreach (var a in g.components.OfType<AudioSource>()) a.Advance(dt);
				// Rigidbodies move once per frame by its deltaTime, after LateUpdate, and Frame
				// sends no FixedUpdate; Unity runs physics and FixedUpdate in fixed steps before
				// Update.
				foreach (var r in g.components.OfType<Rigidbody>()) r.Move(Time.deltaTime);
			}
			Triggers();
			Gui.Clear();
			foreach (var b in Scripts())
				if (b.started && b.enabled && !b.dead)
				{
					GUI.color = Color.white; GUI.matrix = Matrix4x4.identity;
					// OnGUI runs once a frame here; Unity calls it once per GUI event, so at least
					// for layout and for repaint.
					Call(b, "OnGUI");
				}
			Input.EndFrame();
			Reap();
			if (pendingLevel != null) Load(pendingLevel);
		}

		static void Reap()
		{
			foreach (var d in doomed.Where(d => d.at <= Time.time).ToList()) { doomed.Remove(d); Kill(d.obj); }
			objects.RemoveAll(g => g.dead);
		}

		internal static void Destroy(Object o, float t)
		{
			if (o is null || o.dead) return;
			doomed.Add((o, Time.time + t));
		}

		static void Kill(Object o)
		{
			if (o.dead) return;
			if (o is GameObject g)
			{
				foreach (Transform c in g.transform) Kill(c.gameObject);
				if (g.live) foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) if (b.awoken) Call(b, "OnDestroy");
				g.transform.parent?.children.Remove(g.transform);
				g.destroyed = true;
			}
			else if (o is Component c && !(o is Transform))
			{
				if (c is MonoBehaviour b && b.awoken && c.go.live) Call(b, "OnDestroy");
				c.destroyed = true;
				c.go.components.Remove(c);
			}
			else o.destroyed = true;
		}

		// Instantiate: the whole hierarchy with every script's values; references inside it point at the copies.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!(original is GameObject) && !(original is Component))
			{
				var o = original.Copy();
				o.destroyed = false;
				return o;
			}
			var src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var copy = CopyTree(src, null, map);
			foreach (var c in map.Values.OfType<Component>().ToList()) Remap(c, map);
			var t = copy.transform;
			t.localPosition = position ?? src.transform.position;
			t.localRotation = rotation ?? src.transform.rotation;
			t.localScale = src.transform.localScale;
			copy.name = src.name + "(Clone)";
			foreach (var c in map.Values.OfType<Component>().ToList()) Added(c);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			map[src] = g;
			var t = g.transform;
			map[src.transform] = t;
			t.localPosition = src.transform.localPosition;
			t.localRotation = src.transform.localRotation;
			t.localScale = src.transform.localScale;
			t.SetParentRaw(parent);
			foreach (var c in src.components.Where(c => !(c is Transform) && !c.destroyed))
			{
				var n = (Component)c.Copy();
				if (n is MonoBehaviour b) { b.awoken = false; b.started = false; }
				g.Attach(n);
				map[c] = n;
			}
			foreach (var ch in src.transform.children.Where(x => !x.dead)) CopyTree(ch.gameObject, t, map);
			return g;
		}

		static void Remap(Component c, Dictionary<object, object> map)
		{
			for (var type = c.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly) f.SetValue(c, CopyValue(f.GetValue(c), map));
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			switch (v)
			{
				case null: return null;
				case Material m:
					if (!map.TryGetValue(m, out var mc)) map[m] = mc = new Material(m);
					return mc;
				case Object o: return map.TryGetValue(o, out var n) ? n : o;
				case System.Array a:
					var ac = (System.Array)a.Clone();
					if (!a.GetType().GetElementType().IsValueType)
						for (int i = 0; i < ac.Length; i++) ac.SetValue(CopyValue(ac.GetValue(i), map), i);
					return ac;
				case UnityScript.Lang.Array ua:
					var uc = new UnityScript.Lang.Array();
					foreach (var e in ua) uc.Add(CopyValue(e, map));
					return uc;
				default: return v;
			}
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(x => x.Name == name && x.GetParameters().Length <= 1)
				.OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}

		static void Call(MonoBehaviour b, string name)
		{
			var m = Method(b.GetType(), name);
			if (m != null && m.GetParameters().Length == 0) Invoke(b, m, null);
		}

		static void Invoke(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try
			{
				var r = m.Invoke(b, args);
				if (r is IEnumerator e) StartCoroutine(b, e);
			}
			catch (TargetInvocationException e) { Error(e.InnerException, b.GetType().Name + "." + m.Name); }
			catch (ArgumentException e) { Error(e, b.GetType().Name + "." + m.Name); }
		}

		static void Guard(Action a, string where)
		{
			try { a(); }
			catch (Exception e) { Error(e, where); }
		}

		static void Error(Exception e, string where)
		{
			Errors++;
			var line = e.StackTrace?.Split('\n').FirstOrDefault(l => l.Contains(".cs:"))?.Trim();
			Events.Add($"error {e.GetType().Name}: {e.Message} ({where}) {line}");
		}

		internal static void Send(GameObject g, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool found = false;
			foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (b.dead) continue;
				var m = Method(b.GetType(), name);
				if (m == null) continue;
				found = true;
				var ps = m.GetParameters();
				object[] args = null;
				if (ps.Length == 1)
				{
					var pt = ps[0].ParameterType;
					var v = value;
					if (v != null && !pt.IsInstanceOfType(v) && v is IConvertible && pt.IsPrimitive) v = Convert.ChangeType(v, pt);
					args = new[] { v ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
				}
				Invoke(b, m, args);
			}
			if (!found && options == SendMessageOptions.RequireReceiver)
				Events.Add($"error SendMessage {name} has no receiver! ({g.name})");
		}

		internal static void Broadcast(GameObject g, string name, object value, bool hasValue, SendMessageOptions options)
		{
			var all = new List<GameObject>();
			void Walk(Transform t) { all.Add(t.gameObject); foreach (Transform c in t) Walk(c); }
			Walk(g.transform);
			bool any = all.Any(o => o.components.OfType<MonoBehaviour>().Any(b => Method(b.GetType(), name) != null));
			foreach (var o in all) Send(o, name, value, hasValue, SendMessageOptions.DontRequireReceiver);
			if (!any && options == SendMessageOptions.RequireReceiver)
				Events.Add($"error BroadcastMessage {name} has no receiver! ({g.name})");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			coroutines.Add(c);
			Resume(c);
			return c;
		}

		static void StepCoroutines()
		{
			foreach (var c in coroutines.ToList())
				if (!c.done && !c.owner.dead && c.owner.go.live && Time.time >= c.resumeAt && (c.waitFor == null || c.waitFor.done))
					Resume(c);
			coroutines.RemoveAll(c => c.done || c.owner.dead);
		}

		static void Resume(Coroutine c)
		{
			c.waitFor = null;
			while (c.stack.Count > 0)
			{
				bool more;
				try { more = c.stack.Peek().MoveNext(); }
				catch (Exception e) { Error(e, c.owner.GetType().Name + " coroutine"); c.done = true; return; }
				if (!more) { c.stack.Pop(); continue; }
				switch (c.stack.Peek().Current)
				{
					case WaitForSeconds w: c.resumeAt = Time.time + w.seconds; return;
					case IEnumerator e: c.stack.Push(e); continue;
					case Coroutine other: c.waitFor = other; return;
					default: c.resumeAt = 0; return;
				}
			}
			c.done = true;
		}

		internal static IEnumerable<Collider> Colliders() =>
			objects.Where(g => g.live).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.dead).ToList();

		static void Triggers()
		{
			var all = Colliders().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// Any overlapping pair on different roots with one trigger raises events here;
					// Unity also needs a Rigidbody or CharacterController on one of the two.
					if ((a.isTrigger || b.isTrigger) && a.transform.root != b.transform.root && a.bounds.Intersects(b.bounds))
						now.Add((a, b));
				}
			foreach (var p in now.ToList())
			{
				if (p.Item1.dead || p.Item2.dead) continue;
				var msg = contacts.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter";
				Send(p.Item1.gameObject, msg, p.Item2, true, SendMessageOptions.DontRequireReceiver);
				if (!p.Item2.dead && !p.Item1.dead) Send(p.Item2.gameObject, msg, p.Item1, true, SendMessageOptions.DontRequireReceiver);
			}
			foreach (var p in contacts)
				if (!now.Contains(p) && !p.Item1.dead && !p.Item2.dead)
				{
					Send(p.Item1.gameObject, "OnTriggerExit", p.Item2, true, SendMessageOptions.DontRequireReceiver);
					if (!p.Item2.dead && !p.Item1.dead) Send(p.Item2.gameObject, "OnTriggerExit", p.Item1, true, SendMessageOptions.DontRequireReceiver);
				}
			contacts = now;
		}
	}
}
