// Stand-in for the Unity engine: time, screen, input, the immediate-mode GUI (recorded, not drawn), levels,
// saved preferences, resources and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale = 1;
		public static int frameCount { get; private set; }
		internal static void Reset() { deltaTime = time = realtimeSinceStartup = 0; timeScale = 1; frameCount = 0; }
		internal static void Advance(float dt)
		{
			deltaTime = dt * timeScale;
			time += deltaTime;
			realtimeSinceStartup += dt;
			frameCount++;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed sizes that the host may overwrite. Unity reports the real size of the
		/// game window.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Menu = 319,
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	// The host sets the mouse, fingers and keys before a frame; the frame derives what was pressed and released.
	public static class Input
	{
		class Finger { public Vector2 pos, last; public bool began, lifted; }
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		static bool prevHeld, down, up;
		static readonly SortedDictionary<int, Finger> fingers = new SortedDictionary<int, Finger>();
		static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount => touches.Length;

		public static void SetTouch(int id, Vector2 pos)
		{
			if (fingers.TryGetValue(id, out var f)) f.pos = pos;
			else fingers[id] = new Finger { pos = pos, last = pos, began = true };
		}
		public static void LiftTouch(int id) { if (fingers.TryGetValue(id, out var f)) f.lifted = true; }
		public static void PressKey(KeyCode k) => pending.Add(k);

		internal static void Reset()
		{
			mousePosition = Vector3.zero; mouseHeld = prevHeld = down = up = false;
			fingers.Clear(); pending.Clear(); pressed.Clear(); touches = new Touch[0];
		}
		internal static void BeginFrame()
		{
			down = mouseHeld && !prevHeld;
			up = !mouseHeld && prevHeld;
			pressed.Clear(); pressed.UnionWith(pending); pending.Clear();
			touches = fingers.Select(p => new Touch
			{
				fingerId = p.Key, position = p.Value.pos, deltaPosition = p.Value.pos - p.Value.last,
				phase = p.Value.lifted ? TouchPhase.Ended : p.Value.began ? TouchPhase.Began : p.Value.pos != p.Value.last ? TouchPhase.Moved : TouchPhase.Stationary,
			}).ToArray();
		}
		internal static void EndFrame()
		{
			prevHeld = mouseHeld;
			foreach (var id in fingers.Where(p => p.Value.lifted).Select(p => p.Key).ToList()) fingers.Remove(id);
			foreach (var f in fingers.Values) { f.began = false; f.last = f.pos; }
		}
		/// <summary>
		/// Only button 0 is tracked, here and in GetMouseButtonUp. Unity also reports the right and
		/// middle buttons, 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int b) => b == 0 && down;
		public static bool GetMouseButtonUp(int b) => b == 0 && up;
		public static bool GetKeyDown(KeyCode k) => pressed.Contains(k);
		/// <summary>
		/// An unknown key name simply gives false here. Unity throws an ArgumentException for it.
		/// </summary>
		public static bool GetKeyDown(string name) => pressed.Any(k => KeyName(k) == name.ToLowerInvariant());
		static string KeyName(KeyCode k) => k switch
		{
			KeyCode.UpArrow => "up", KeyCode.DownArrow => "down", KeyCode.LeftArrow => "left", KeyCode.RightArrow => "right",
			KeyCode.Return => "return", KeyCode.Space => "space", KeyCode.Escape => "escape", KeyCode.Menu => "menu",
			>= KeyCode.Alpha0 and <= KeyCode.Alpha9 => ((int)k - 48).ToString(),
			_ => k.ToString().ToLowerInvariant(),
		};
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
		public GUIStyle() { }
	}

	public enum EventType { Repaint }

	// The host calls OnGUI once a frame, as the engine's repaint pass.
	public class Event
	{
		public static Event current { get; } = new Event();
		/// <summary>
		/// The type is always Repaint here. Unity also calls OnGUI for layout and input events, and
		/// Event.current.type tells them apart.
		/// </summary>
		public EventType type => EventType.Repaint;
	}

	// Nothing is drawn: every call is recorded in Host.Gui with what, texture name or text, rect on screen and colour.
	public static class GUI
	{
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		static void Record(string what, string content, Rect r)
		{
			var ps = new[] { new Vector2(r.x, r.y), new Vector2(r.xMax, r.y), new Vector2(r.x, r.yMax), new Vector2(r.xMax, r.yMax) }
				.Select(p => matrix.MultiplyPoint(p)).ToArray();
			float x0 = ps.Min(p => p.x), y0 = ps.Min(p => p.y);
			Host.Gui.Add(new GuiCall { what = what, content = content, rect = new Rect(x0, y0, ps.Max(p => p.x) - x0, ps.Max(p => p.y) - y0), color = color });
		}
		static bool Released(Rect r)
		{
			if (!Input.GetMouseButtonUp(0)) return false;
			var p = matrix.inverse.MultiplyPoint(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
			return r.Contains(p);
		}
		public static void DrawTexture(Rect position, Texture image) => Record("DrawTexture", image ? image.name : "null", position);
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) => DrawTexture(position, image);
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) => DrawTexture(position, image);
		public static bool Button(Rect position, string text) { Record("Button", text, position); return Released(position); }
		public static bool Button(Rect position, Texture image) { Record("Button", image ? image.name : "null", position); return Released(position); }
		/// <summary>
		/// The style is ignored here. Unity draws the control with it.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style) => Button(position, text);
		public static bool Button(Rect position, Texture image, GUIStyle style) => Button(position, image);
		public static void Label(Rect position, string text) => Record("Label", text, position);
		public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);
		public static void Label(Rect position, Texture image) => Record("Label", image ? image.name : "null", position);
	}

	public static class GUIUtility
	{
		static Matrix4x4 Around(Vector2 pivot, Matrix4x4 m) =>
			new Matrix4x4 { m00 = 1, m11 = 1, m03 = pivot.x, m13 = pivot.y } * m * new Matrix4x4 { m00 = 1, m11 = 1, m03 = -pivot.x, m13 = -pivot.y };
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot) =>
			GUI.matrix = Around(pivot, new Matrix4x4 { m00 = scale.x, m11 = scale.y }) * GUI.matrix;
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			float c = Mathf.Cos(angle * Mathf.Deg2Rad), s = Mathf.Sin(angle * Mathf.Deg2Rad);
			GUI.matrix = Around(pivot, new Matrix4x4 { m00 = c, m01 = -s, m10 = s, m11 = c }) * GUI.matrix;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static string dataPath = ".";
		public static void LoadLevel(string name) => Host.pendingLevel = name;
	}

	// Kept in a file of the folder the host sets (Host.UseData), so saved progress survives a restart.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static string file;
		internal static void Use(string path)
		{
			file = path;
			ints.Clear();
			if (path != null && File.Exists(path))
				foreach (var line in File.ReadAllLines(path))
				{
					var i = line.LastIndexOf('=');
					if (i > 0 && int.TryParse(line.Substring(i + 1), out var v)) ints[line.Substring(0, i)] = v;
				}
		}
		public static void SetInt(string key, int value) => ints[key] = value;
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out var v) ? v : defaultValue;
		public static bool HasKey(string key) => ints.ContainsKey(key);
		public static void DeleteAll() => ints.Clear();
		public static void Save()
		{
			if (file != null) File.WriteAllLines(file, ints.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> registry = new Dictionary<string, Object>();
		public static void Register(string name, Object o) => registry[name] = o;
		/// <summary>
		/// Only objects placed in the registry through Register can be found, keyed by the exact
		/// path. Unity loads assets from Resources folders. A missing path gives null, as in Unity.
		/// </summary>
		public static Object Load(string path) => registry.TryGetValue(path, out var o) ? o : null;
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Events.Add("log " + message);
	}
}
