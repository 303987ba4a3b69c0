using System;
using System.Collections;
using System.IO;
using torbera.logging;

/// <summary>
/// The font provider of a document. The standard PDF fonts are built in; other families are looked
/// up among the TrueType fonts installed on the system. A family list is tried name by name, then
/// UserAgent.DefaultFontFamily, then Helvetica. Every face is made once, so the same face is always
/// the same FontInfo object.
/// </summary>
internal partial class RenderingFactory : FontProvider
{
	private Hashtable builtinFamilies = new Hashtable();
	private Hashtable aliasFamilies = new Hashtable();
	private Hashtable cache = new Hashtable();

	/// <summary>
	/// The installed TrueType families, read once for all documents; their faces are shared too.
	/// </summary>
	private static Hashtable installedFamilies = null;
	private static int trueTypeCount = 0;
	private static readonly object installedLock = new object();

	public RenderingFactory()
	{
		FontSet2 helvetica = CreateSet("Helvetica", new HelveticaFontMetrics(), new HelveticaBoldFontMetrics(),
			new HelveticaObliqueFontMetrics(), new HelveticaBoldObliqueFontMetrics());
		FontSet2 times = CreateSet("Times", new TimesRomanFontMetrics(), new TimesBoldFontMetrics(),
			new TimesItalicFontMetrics(), new TimesBoldItalicFontMetrics());
		FontSet2 courier = CreateSet("Courier", new CourierFontMetrics(), new CourierBoldFontMetrics(),
			new CourierObliqueFontMetrics(), new CourierBoldObliqueFontMetrics());
		FontInfo symbol = new SymbolFontMetrics();
		FontSet2 symbols = CreateSet("Symbol", symbol, symbol, symbol, symbol);
		FontInfo dingbats = new ZapfDingbatsFontMetrics();
		FontSet2 zapf = CreateSet("ZapfDingbats", dingbats, dingbats, dingbats, dingbats);

		builtinFamilies["helvetica"] = helvetica;
		builtinFamilies["sans-serif"] = helvetica;
		builtinFamilies["times"] = times;
		builtinFamilies["times-roman"] = times;
		builtinFamilies["serif"] = times;
		builtinFamilies["courier"] = courier;
		builtinFamilies["monospace"] = courier;
		builtinFamilies["symbol"] = symbols;
		builtinFamilies["zapfdingbats"] = zapf;
		builtinFamilies["zapf dingbats"] = zapf;

		// metric-compatible stand-ins, used when the family is not installed
		aliasFamilies["arial"] = helvetica;
		aliasFamilies["times new roman"] = times;
		aliasFamilies["courier new"] = courier;
		aliasFamilies["dingbats"] = zapf;
	}

	private static FontSet2 CreateSet(string family, FontInfo regular, FontInfo bold, FontInfo italic, FontInfo boldItalic)
	{
		FontSet2 set = new FontSet2();
		set.Regular = CreateEntry(family, regular, false, false);
		set.Bold = CreateEntry(family, bold, true, false);
		set.Italic = CreateEntry(family, italic, false, true);
		set.BoldItalic = CreateEntry(family, boldItalic, true, true);
		return set;
	}

	private static FontEntry CreateEntry(string family, FontInfo font, bool bold, bool italic)
	{
		FontEntry entry = new FontEntry(font);
		entry.family = family;
		entry.displayName = font.getBaseFont();
		entry.isBold = bold;
		entry.isItalic = italic;
		return entry;
	}

	public override FontInfo getFont(FlowObject2 node)
	{
		string family = Specified(node, 64);
		string weight = Specified(node, 71);
		string style = Specified(node, 69);
		bool bold = "bold".Equals(weight) || "bolder".Equals(weight);
		bool italic = "italic".Equals(style) || "oblique".Equals(style) || "backslant".Equals(style);
		return getFont(family, bold, italic);
	}

	private static string Specified(FlowObject2 node, int id)
	{
		if (node == null)
		{
			return null;
		}
		xslfo.properties.Property p = node.@get((short)id);
		return p == null ? null : p.getSpecified();
	}

	/// <summary>
	/// The font for a family list such as "Arial, 'Times New Roman', serif".
	/// </summary>
	public FontInfo getFont(string family, bool bold, bool italic)
	{
		string key = family + "|" + bold + "|" + italic;
		FontInfo font = (FontInfo)cache[key];
		if (font != null)
		{
			return font;
		}
		if (family != null)
		{
			foreach (string part in family.Split(','))
			{
				string name = part.Trim().Trim('"', '\'').Trim().ToLower();
				if (name.Length == 0)
				{
					continue;
				}
				font = FindFont(name, bold, italic);
				if (font != null)
				{
					break;
				}
			}
		}
		if (font == null)
		{
			if (family != null)
			{
				Logger.getLogger().warning("font family '" + family + "' not found, using '" + xslfo.UserAgent.DefaultFontFamily + "'");
			}
			string fallback = xslfo.UserAgent.DefaultFontFamily;
			if (fallback != null)
			{
				font = FindFont(fallback.Trim().ToLower(), bold, italic);
			}
			if (font == null)
			{
				font = Choose((FontSet2)builtinFamilies["helvetica"], bold, italic);
			}
		}
		cache[key] = font;
		return font;
	}

	private FontInfo FindFont(string name, bool bold, bool italic)
	{
		FontSet2 set = (FontSet2)builtinFamilies[name];
		if (set == null)
		{
			set = (FontSet2)GetInstalledFamilies()[name];
		}
		if (set == null)
		{
			set = (FontSet2)aliasFamilies[name];
		}
		if (set == null)
		{
			return null;
		}
		return Choose(set, bold, italic);
	}

	/// <summary>
	/// Takes the face asked for, else the nearest one the family has.
	/// </summary>
	private FontInfo Choose(FontSet2 set, bool bold, bool italic)
	{
		FontEntry[] order;
		if (bold && italic)
		{
			order = new FontEntry[] { set.BoldItalic, set.Bold, set.Italic, set.Regular };
		}
		else if (bold)
		{
			order = new FontEntry[] { set.Bold, set.Regular, set.BoldItalic, set.Italic };
		}
		else if (italic)
		{
			order = new FontEntry[] { set.Italic, set.Regular, set.BoldItalic, set.Bold };
		}
		else
		{
			order = new FontEntry[] { set.Regular, set.Bold, set.Italic, set.BoldItalic };
		}
		foreach (FontEntry entry in order)
		{
			if (entry == null)
			{
				continue;
			}
			FontInfo font = Realise(entry);
			if (font != null)
			{
				return font;
			}
		}
		return null;
	}

	/// <summary>
	/// Reads a TrueType face the first time it is used.
	/// </summary>
	private FontInfo Realise(FontEntry entry)
	{
		lock (installedLock)
		{
			return RealiseLocked(entry);
		}
	}

	private static FontInfo RealiseLocked(FontEntry entry)
	{
		if (entry.logicalFont != null || entry.fileName == null)
		{
			return entry.logicalFont;
		}
		try
		{
			FontMetricsSource metrics = FontFile.Load(entry.fileName, entry.fileIndex).createMetrics();
			trueTypeCount++;
			metrics.setUniqueName("TT" + trueTypeCount);
			entry.logicalFont = metrics;
		}
		catch (Exception e)
		{
			Logger.getLogger().warning("cannot read font file '" + entry.fileName + "': " + e.Message);
			entry.fileName = null;
		}
		return entry.logicalFont;
	}

	/// <summary>
	/// Family name (lower case) to FontSet2 of the TrueType files and collections in the system
	/// font folders, read once on first use.
	/// </summary>
	private static Hashtable GetInstalledFamilies()
	{
		lock (installedLock)
		{
			if (installedFamilies == null)
			{
				installedFamilies = ReadInstalledFamilies();
			}
			return installedFamilies;
		}
	}

	private static Hashtable ReadInstalledFamilies()
	{
		Hashtable installedFamilies = new Hashtable();
		string folder = null;
		try
		{
			folder = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
		}
		catch (Exception)
		{
		}
		ArrayList files = new ArrayList();
		// the system font folder (under Mono on Unix the user's), then the Unix system folders and their subfolders
		foreach (string dir in new string[] { folder, "/usr/local/share/fonts", "/usr/share/fonts" })
		{
			if (dir == null || dir.Length == 0 || !Directory.Exists(dir))
			{
				continue;
			}
			try
			{
				ArrayList found = new ArrayList(Directory.GetFiles(dir, "*.ttf", SearchOption.AllDirectories));
				found.AddRange(Directory.GetFiles(dir, "*.ttc", SearchOption.AllDirectories));
				found.Sort(StringComparer.Ordinal);
				files.AddRange(found);
			}
			catch (Exception)
			{
			}
		}
		foreach (string file in files)
		{
			foreach (Object[] face in FontFile.ReadFaceNames(file))
			{
				AddFace(installedFamilies, file, face);
			}
		}
		return installedFamilies;
	}

	/// <summary>
	/// Adds a face (family, bold, italic, index) of a font file to its family; the first file met
	/// for a style is kept.
	/// </summary>
	private static void AddFace(Hashtable installedFamilies, string file, Object[] face)
	{
		string family = (string)face[0];
		bool bold = (bool)face[1];
		bool italic = (bool)face[2];
		FontSet2 set = (FontSet2)installedFamilies[family.ToLower()];
		if (set == null)
		{
			set = new FontSet2();
			installedFamilies[family.ToLower()] = set;
		}
		FontEntry entry = new FontEntry();
		entry.family = family;
		entry.displayName = Path.GetFileNameWithoutExtension(file);
		entry.fileName = file;
		entry.fileIndex = (int)face[3];
		entry.isBold = bold;
		entry.isItalic = italic;
		if (bold && italic)
		{
			if (set.BoldItalic == null) set.BoldItalic = entry;
		}
		else if (bold)
		{
			if (set.Bold == null) set.Bold = entry;
		}
		else if (italic)
		{
			if (set.Italic == null) set.Italic = entry;
		}
		else if (set.Regular == null)
		{
			set.Regular = entry;
		}
	}
}
