// Stand-in for the old script runtime that compiled scripts call: UnityScript.Lang's dynamic Array.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		private ArrayList items = new ArrayList();

		public int length => items.Count;

		public void Push(object value) => items.Add(value);

		public void Clear() => items.Clear();

		public IEnumerator GetEnumerator() => items.GetEnumerator();
	}
}
