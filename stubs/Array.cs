// Stand-in for UnityScript's Array (UnityScript.Lang), which ships only with Unity.
using System.Collections.Generic;

namespace UnityScript.Lang {
	public class Array {
		List<object> items = new List<object>();
		public int length { get { return items.Count; } }
		public void Push(object item) { items.Add(item); }
		/// <summary>
		/// Read-only indexer, unlike UnityScript's Array.
		/// </summary>
		public object this[int index] { get { return items[index]; } }
	}
}
