// Stand-in for the old script runtime that compiled scripts call: Boo.Lang's unboxing helper and
// UnityScript.Lang's dynamic Array with its enumerator helper.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int UnboxInt32(object value) => Convert.ToInt32(value);
	}
}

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

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object enumerable) => ((IEnumerable)enumerable).GetEnumerator();
	}
}
