// Stand-in for the runtime helpers of the engine's UnityScript and Boo languages that compiled scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : ICollection
	{
		readonly List<object> items = new List<object>();
		public Array() { }
		public Array(params object[] values) { items.AddRange(values); }
		public int length => items.Count;
		public object this[int i] { get => items[i]; set => items[i] = value; }
		public int Push(object value) { items.Add(value); return items.Count; }
		public void Add(object value) => items.Add(value);
		public void RemoveAt(int i) => items.RemoveAt(i);
		public void Clear() => items.Clear();
		public IEnumerator GetEnumerator() => items.ToArray().GetEnumerator();
		public int Count => items.Count;
		public bool IsSynchronized => false;
		public object SyncRoot => items;
		public void CopyTo(System.Array target, int index) => ((ICollection)items).CopyTo(target, index);
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object o) => o is IEnumerable e ? e.GetEnumerator() : new object[] { o }.GetEnumerator();
		public static void Update(IEnumerator e, object value) { }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool ToBool(object o) => o switch
		{
			null => false,
			bool b => b,
			UnityEngine.Object u => u,
			string s => s.Length > 0,
			IConvertible c => Convert.ToDouble(c) != 0,
			_ => true,
		};
		public static int UnboxInt32(object o) => Convert.ToInt32(o);
		public static bool EqualityOperator(object a, object b) =>
			a is IConvertible && b is IConvertible && !(a is string) && !(b is string) ? Convert.ToDouble(a) == Convert.ToDouble(b) : Equals(a, b);
		public static object Coerce(object value, Type toType) =>
			value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
	}
}
