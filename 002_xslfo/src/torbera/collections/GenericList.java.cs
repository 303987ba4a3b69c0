/*
 * Extends ArrayList with end-access helpers that return null, rather than throwing, when the list
 * is empty.
 */
using System.Collections;
namespace torbera.collections
{
	public class GenericList: ArrayList
	{
		public GenericList() { }

		/// <summary>
		/// Starts as a copy of the other list's elements.
		/// </summary>
		public GenericList(GenericList other): base(other) { }

		public GenericList(int size): base(size) { }

		public object first()
		{
			if (Count == 0)
				return null;
			return this[0];
		}

		public object last()
		{
			if (Count == 0)
				return null;
			return this[Count - 1];
		}

		public object RemoveFirst()
		{
			if (Count == 0)
				return null;
			// Reads the head before RemoveAt shifts the remaining elements down one index.
			object obj = this[0];
			RemoveAt(0);
			return obj;
		}

		public object RemoveLast()
		{
			if (Count == 0)
				return null;
			object obj = this[Count - 1];
			RemoveAt(Count - 1);
			return obj;
		}

		public bool isEmpty()
		{
			return Count == 0;
		}

		public int size()
		{
			return Count;
		}

		/// <summary>
		/// Appends at the end, the same position last reads from.
		/// </summary>
		public void push_back(object obj)
		{
			Add(obj);
		}
	}

}
