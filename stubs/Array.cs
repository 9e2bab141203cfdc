// Stand-in for UnityScript's Array (UnityScript.Lang.Array): an untyped list made from any array.
using System;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly object[] items;

		public Array(System.Array values)
		{
			items = new object[values.Length];
			values.CopyTo(items, 0);
		}

		public static explicit operator Array(System.Array values) => new Array(values);

		public object this[int index] => items[index];

		// A new typed array; each item converted, so ints become floats.
		public System.Array ToBuiltin(Type type)
		{
			System.Array result = System.Array.CreateInstance(type, items.Length);
			for (int i = 0; i < items.Length; i++)
				result.SetValue(Convert.ChangeType(items[i], type), i);
			return result;
		}
	}
}
