using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Example;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// The start's steps for a test: the engine's state and the game's statics are process-wide, so each test begins afresh.
public static class Game {
	public static string Data;
	static readonly FieldInfo[] fields = typeof(statics).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
	static readonly object[] first = fields.Select(f => Copy(f.GetValue(null))).ToArray();

	static object Copy(object v) { return v is Array a ? a.Clone() : v; }

	// A new run of the start on a fresh data folder, or on `data` to restart over saved progress.
	public static void New(string data = null) {
		Host.Reset();
		Levels.Register();
		Data = data ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Host.UseData(Data);
		for (int i = 0; i < fields.Length; i++) if (!fields[i].IsLiteral && !fields[i].IsInitOnly) fields[i].SetValue(null, Copy(first[i])); // as a new process has them
		statics.reset();
	}

	public static void Start(string level, int mode = -1) {
		New();
		if (mode >= 0) { statics.mode = mode; statics.setMode(); }
		Host.Load(level);
	}

	public static void Frame() { Host.Frame(Host.Step); }

	public static GameObject Live(string name) { return Host.Live.First(g => g.name == name); }

	// The units (objects with a general) of one side's tag.
	public static GameObject[] Units(string tag) { return Host.Live.Where(g => g.tag == tag && g.GetComponent<general>() != null).ToArray(); }

	public static void Click(float x, float y) {
		Input.mousePosition = new Vector3(x, y, 0);
		Input.mouseHeld = true;
		Frame();
		Input.mouseHeld = false;
		Frame();
	}

	public static void Click(Vector2 p) { Click(p.x, p.y); }

	// The mouse point at the centre of the last frame's GUI call showing `content` (a texture name or text).
	public static Vector2 GuiFind(string content) {
		foreach (GuiCall g in Host.Gui)
			if (g.content == content) return new Vector2(g.rect.center.x, Screen.height - g.rect.center.y);
		throw new Xunit.Sdk.XunitException("no GUI call shows " + content);
	}
}
