/*
 * Runs one level headless and drives it from standard input. Main parses the arguments, registers
 * the level builders, sets the data folder and mode, loads the level, then reads one command per
 * line. Command turns each line into input changes and frame steps on Host, or into printed state:
 * GUI calls, live objects and public script fields. A set command writes a script field. Events
 * raised by Host are printed and cleared by Flush after loading and after each input command.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Example {
	// dotnet run --project example -- LEVEL [--mode N] [--test] [--data DIR], then one command a line on standard input.
	static class Program {
		static int Main(string[] args) {
			string level = null, data = "data";
			int mode = -1;
			bool test = false;
			// --mode and --data consume the next argument; every other argument is taken as the
			// level, so the last one wins. A flag given last, with no value, throws out of Main.
			for (int i = 0; i < args.Length; i++) {
				if (args[i] == "--mode") mode = int.Parse(args[++i]);
				else if (args[i] == "--data") data = args[++i];
				else if (args[i] == "--test") test = true;
				else level = args[i];
			}
			if (level == null) {
				Console.Error.WriteLine("usage: LEVEL [--mode N] [--test] [--data DIR]; commands: wait S, mouse X Y, click, down, up, touch ID X Y, lift ID, key NAME, gui, list, inspect NAME, set NAME SCRIPT FIELD VALUE");
				return 2;
			}
			// The builders have to be registered before Host.Load looks up the level by name.
			Levels.Register();
			Host.UseData(data);
			statics.reset();
			if (mode >= 0) { statics.mode = mode; statics.setMode(); }
			if (test) statics.test = true;
			Host.Load(level);
			// Prints the events raised while the level loaded, before the first command is read.
			Flush();
			string line;
			while ((line = Console.ReadLine()) != null) {
				// Splits on any whitespace and drops empty pieces; blank lines and lines starting
				// with # are skipped. A failing command prints "? line (message)", and the loop
				// goes on.
				string[] a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (a.Length == 0 || a[0].StartsWith("#")) continue;
				try { Command(a); }
				catch (Exception e) { Console.WriteLine("? " + line + " (" + e.Message + ")"); }
			}
			PlayerPrefs.Save();
			// Exit code 1 when Host counted errors, otherwise 0; a missing level returns 2
			// earlier.
			return Host.Errors > 0 ? 1 : 0;
		}

		static void Command(string[] a) {
			switch (a[0]) {
				case "wait": Host.Run(F(a[1])); break;
				case "mouse": Input.mousePosition = new Vector3(F(a[1]), F(a[2]), 0); Frame(); break;
				// A click takes two frames: pressed for one frame, released for the next.
				case "click": Input.mouseHeld = true; Frame(); Input.mouseHeld = false; Frame(); break;
				case "down": Input.mouseHeld = true; Frame(); break;
				case "up": Input.mouseHeld = false; Frame(); break;
				case "touch": Input.SetTouch(int.Parse(a[1]), new Vector2(F(a[2]), F(a[3]))); Frame(); break;
				case "lift": Input.LiftTouch(int.Parse(a[1])); Frame(); break;
				// Key names match KeyCode members without regard to case, so "space" and "Space"
				// both work.
				case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true)); Frame(); break;
				case "gui":
					// A frame is stepped first, so the printed list holds that frame's GUI calls.
					Frame();
					foreach (GuiCall g in Host.Gui)
						Console.WriteLine("  " + g.what + " '" + g.content + "' " + R(g.rect) + " " + g.color);
					break;
				case "list":
					foreach (GameObject go in Host.Live) Console.WriteLine(go.name + " " + go.tag + " " + go.transform.position + " " + go.transform.eulerAngles);
					// list, inspect and set return before Flush, so any events they raise wait for
					// the next command that flushes.
					return;
				case "inspect":
					foreach (MonoBehaviour s in Scripts(a[1])) {
						Console.WriteLine(s.GetType().Name);
						foreach (FieldInfo f in s.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
							Console.WriteLine("  " + f.Name + " = " + Show(f.GetValue(s)));
					}
					return;
				case "set":
					// Takes the first script of that type name on the first live object with the
					// given name. Everything after the field name is joined with single spaces, so
					// a string value can hold spaces. Only int, float, bool, enum
					// (case-insensitive) and string fields can be set.
					MonoBehaviour m = Scripts(a[1]).FirstOrDefault(s => s.GetType().Name == a[2]) ?? throw new ArgumentException("no script " + a[2]);
					FieldInfo fi = m.GetType().GetField(a[3], BindingFlags.Public | BindingFlags.Instance) ?? throw new ArgumentException("no field " + a[3]);
					string v = string.Join(" ", a.Skip(4));
					Type t = fi.FieldType;
					fi.SetValue(m, t == typeof(int) ? int.Parse(v) : t == typeof(float) ? F(v) : t == typeof(bool) ? bool.Parse(v)
						: t.IsEnum ? Enum.Parse(t, v, true) : t == typeof(string) ? (object)v : throw new ArgumentException("cannot set a " + t.Name));
					return;
				default: throw new ArgumentException("unknown command");
			}
			Flush();
		}

		/// <summary>
		/// Each input command advances the level by one frame of 1/30 second.
		/// </summary>
		static void Frame() { Host.Frame(1f / 30); }

		static void Flush() {
			foreach (string e in Host.Events) Console.WriteLine(e);
			Host.Events.Clear();
		}

		/// <summary>
		/// Invariant culture, so "0.5" parses the same on any system locale.
		/// </summary>
		static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		static string R(Rect r) { return FormattableString.Invariant($"({r.x:0.#}, {r.y:0.#}, {r.width:0.#}, {r.height:0.#})"); }

		static MonoBehaviour[] Scripts(string name) {
			GameObject go = Host.Live.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object " + name);
			return go.GetComponents(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToArray();
		}

		static string Show(object o) {
			// u == null goes through UnityEngine.Object's own == operator, so objects it reports
			// as null print as null. Strings are matched before IEnumerable because a string is
			// enumerable and would otherwise print as a list of characters.
			if (o == null || (o is UnityEngine.Object u && u == null)) return "null";
			if (o is UnityEngine.Object obj) return obj.name != "" ? obj.name : "(" + obj.GetType().Name + ")";
			if (o is string s) return "\"" + s + "\"";
			if (o is IEnumerable list) return "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]";
			return Convert.ToString(o, CultureInfo.InvariantCulture);
		}
	}
}
