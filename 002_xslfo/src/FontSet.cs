using System;
using System.Collections;
using xslfo.collections;

/// <summary>
/// The document's bookmarks (DocumentBase.GetOutlines), fed by the bookmark extension element and
/// turned into the PDF outline tree by MakeOutlineRoot when the file is written.
/// </summary>
internal class FontSet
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

	// The font resources of a form XObject (PdfContentObject): the fonts its content uses, written as
	// its /Font dictionary.
	private GenericMap fonts = new GenericMap();

	/// <summary>
	/// Collects the fonts of the content: those it names itself (IFontUser) and every font the
	/// document has made so far, since the lines a form holds may use any of them.
	/// </summary>
	public void _1(RenderContext rc, PdfContentObject content)
	{
		if (content is IFontUser)
		{
			GenericMap own = new GenericMap();
			((IFontUser)content).getFonts(rc, own);
			foreach (DictionaryEntry entry in own)
			{
				fonts[entry.Key] = entry.Value;
			}
		}
		PdfPageWriter writer = rc as PdfPageWriter;
		if (writer != null)
		{
			foreach (DictionaryEntry entry in writer._1())
			{
				PdfFont font = entry.Value as PdfFont;
				if (font != null)
				{
					fonts[font.GetResourceName().GetValue()] = font;
				}
			}
		}
	}

	/// <summary>
	/// True when there are no fonts.
	/// </summary>
	public bool _1()
	{
		return fonts.Count == 0;
	}

	/// <summary>
	/// The /Font dictionary: resource name -> reference to the font object.
	/// </summary>
	public IPdfEntry _1(RenderContext rc)
	{
		return new FontDictionary(fonts);
	}

	/// <summary>
	/// Queues the fonts not yet written for output.
	/// </summary>
	public void ear(RenderContext rc)
	{
		ObjectList pending = rc.dtr() == null ? null : rc.dtr().dgc();
		foreach (DictionaryEntry entry in fonts)
		{
			PdfFont font = entry.Value as PdfFont;
			if (font == null || font.hasBeenWrittenToFile() || pending == null)
			{
				continue;
			}
			pending.AddRange(font.getRenderedObjects(rc));
			font.setWrittenToFile(true);
		}
	}

	/// <summary>
	/// The fonts by resource name.
	/// </summary>
	public IDictionary eaq()
	{
		return fonts;
	}

	private class FontDictionary : IPdfEntry
	{
		private GenericMap fonts;

		public FontDictionary(GenericMap fonts)
		{
			this.fonts = fonts;
		}

		public override void writeAsPDF(RenderContext rc)
		{
			rc._7();
			foreach (DictionaryEntry entry in fonts)
			{
				PdfFont font = entry.Value as PdfFont;
				if (font == null)
				{
					continue;
				}
				rc._2();
				font.GetResourceName().writeAsPDF(rc);
				rc._2();
				new ObjectReference(font).writeAsPDF(rc);
			}
			rc._2();
			rc._8();
		}
	}
}
