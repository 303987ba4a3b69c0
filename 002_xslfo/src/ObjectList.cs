using torbera.collections;

/// <summary>
/// The list most of the formatter uses: torbera's GenericList with the names its callers know.
/// </summary>
public class ObjectList : GenericList
{
	public ObjectList()
	{
	}

	public ObjectList(int size)
		: base(size)
	{
	}

	public ObjectList(ObjectList other)
		: base(other)
	{
	}

	public object First() { return first(); }
	public object GetFirst() { return first(); }
	public object _1() { return first(); }

	public object Last() { return last(); }
	public object GetLast() { return last(); }
	public object _2() { return last(); }

	public object Get(int index) { return this[index]; }
	public object _1(int index) { return this[index]; }
	public void SetAt(int index, object o) { this[index] = o; }

	public int Size() { return Count; }
	public int dmj() { return Count; }

	public void AddFirst(object o) { Insert(0, o); }
	public void Prepend(object o) { Insert(0, o); }
	public void _2(object o) { Insert(0, o); }

	public void AddLast(object o) { Add(o); }
	public void addItem(object o) { Add(o); }
	public void _1(object o) { Add(o); }
	public void _1(short o) { Add(o); }

	/// <summary>Adds the list itself as one item.</summary>
	public void Append(object o) { Add(o); }

	/// <summary>Adds every item of the other list.</summary>
	public void _1(ObjectList items) { if (items != null) AddRange(items); }

	public object removeFirst() { return RemoveFirst(); }
	public object _3() { return RemoveFirst(); }
	public object pop() { return RemoveLast(); }
	public object _4() { return RemoveLast(); }

	/// <summary>Keeps the first n items.</summary>
	public void Truncate(int n)
	{
		if (n < Count)
		{
			RemoveRange(n, Count - n);
		}
	}

	public void dmh(int n) { Truncate(n); }

	public ObjectList Snapshot() { return new ObjectList(this); }
	public ObjectList dmk() { return new ObjectList(this); }

	public override object Clone() { return new ObjectList(this); }

	// The layout side of ObjectList.
	/// <summary>
	/// Lets the visitor walk every item that is an area source, in order.
	/// </summary>
	internal void accept(AreaVisitor visitor)
	{
		foreach (object item in this)
		{
			if (item is IAreaSource)
			{
				((IAreaSource)item).accept(visitor);
			}
		}
	}
}
