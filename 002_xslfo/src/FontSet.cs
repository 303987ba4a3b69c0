/// <summary>
/// The document's bookmarks (DocumentBase.GetOutlines), fed by the bookmark extension element and
/// turned into the PDF outline tree by MakeOutlineRoot when the file is written.
/// </summary>
internal partial class FontSet
{
	/// <summary>
	/// one bookmark: its path of labels, including its own, and how it is shown
	/// </summary>
	private class Entry
	{
		public ObjectList parents;
		public string destinationId;
		public string title;
		public bool open;
		public string color;
		public bool bold;
		public bool italic;
	}

	private ObjectList entries = new ObjectList();

	public FontSet()
	{
	}

	public void AddItem(ObjectList parents, string destinationId, string title, bool open, string color, bool bold, bool italic)
	{
		Entry entry = new Entry();
		entry.parents = parents;
		entry.destinationId = destinationId;
		entry.title = title;
		entry.open = open;
		entry.color = color;
		entry.bold = bold;
		entry.italic = italic;
		entries.Add(entry);
	}

	public bool IsEmpty()
	{
		return entries.Count == 0;
	}

	/// <summary>
	/// the outline tree of the bookmarks, or null when there is none
	/// </summary>
	public OutlineRoot MakeOutlineRoot(RenderContext rc)
	{
		if (entries.Count == 0)
		{
			return null;
		}
		OutlineRoot root = new OutlineRoot(rc);
		// AddItem gives each item the open state of the context: that of the bookmark while it is added
		bool open = rc.AreBookmarksOpen();
		foreach (Entry entry in entries)
		{
			rc.SetBookmarksOpen(entry.open);
			root.AddItem(entry.parents, entry.destinationId, entry.title, entry.open, entry.color, entry.bold, entry.italic);
		}
		rc.SetBookmarksOpen(open);
		return root;
	}
}
