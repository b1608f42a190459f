// Stand-in for the Unity engine: UnityScript's growable Array, which scripts converted from
// UnityScript use, and the UI Text component. Not Unity itself; see README.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();

		public static implicit operator Array(System.Array source)
		{
			var a = new Array();
			foreach (var item in source)
				a.items.Add(item);
			return a;
		}

		public int length => items.Count;

		// Setting at or past the end grows the array.
		public object this[int index]
		{
			get => items[index];
			set
			{
				while (items.Count <= index)
					items.Add(null);
				items[index] = value;
			}
		}

		public IEnumerator GetEnumerator() => items.GetEnumerator();
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
