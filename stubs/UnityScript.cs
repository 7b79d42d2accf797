// Stand-in for the UnityScript runtime's Array (UnityScript.Lang.Array): a growable list of
// objects. Not the runtime; see README.
using System;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public static implicit operator Array(System.Array values)
		{
			var a = new Array();
			foreach (object o in values) a.items.Add(o);
			return a;
		}

		public int length { get { return items.Count; } }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
		public void Add(object value) { items.Add(value); }

		public System.Array ToBuiltin(Type type)
		{
			System.Array result = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++) result.SetValue(items[i], i);
			return result;
		}
	}
}
