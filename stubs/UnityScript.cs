// Stand-in for the Unity 4 engine's script runtimes: UnityScript's Array and the Boo namespace.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityScript.Lang {
	/// <summary>A list built from any sequence, read with length and an indexer.</summary>
	public class Array {
		readonly List<object> elementy;
		public Array(IEnumerable items) { elementy = items.Cast<object>().ToList(); }
		public int length { get { return elementy.Count; } }
		public object this[int index] { get { return elementy[index]; } set { elementy[index] = value; } }
	}
}

namespace Boo.Lang {
	/// <summary>Only here so that the namespace exists for the scripts that import it.</summary>
	public static class Builtins { }
}
