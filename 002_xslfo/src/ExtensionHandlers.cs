using System;
using System.Collections;
using torbera.logging;
using xslfo.collections;

/// <summary>
/// Base of the extension elements that set document options and build no flow object: their end
/// pops nothing.
/// </summary>
internal abstract class DocumentOptionHandler : FoNodeHandler
{
	public override void end(LayoutContext context)
	{
	}

	/// <summary>
	/// a copy of the attributes, as the map passed to start is reused for the next element
	/// </summary>
	protected static GenericMap CopyOf(GenericMap attrs)
	{
		GenericMap copy = new GenericMap();
		if (attrs != null)
		{
			foreach (DictionaryEntry entry in attrs)
			{
				copy[entry.Key] = entry.Value;
			}
		}
		return copy;
	}
}

/// <summary>
/// version extension element: logs the version of the formatter.
/// </summary>
internal class _645 : DocumentOptionHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		Logger.getLogger().info("version " + torbera.Versioning.Version);
	}
}

/// <summary>
/// custom extension element: a custom entry (name, value) of the document information.
/// </summary>
internal class _646 : DocumentOptionHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		string name = attrs == null ? null : attrs.getString("name");
		string value = attrs == null ? null : attrs.getString("value");
		if (ConfigFlags.IsNullOrEmpty(name))
		{
			Logger.getLogger().warning(context.ebb() + " a custom element needs a name attribute");
			return;
		}
		context.cyz.AddMetadata(name, value == null ? "" : value);
	}
}

/// <summary>
/// security extension element: passwords and permissions; encrypts the document when any is
/// given (DocumentBase.ApplyEncryption).
/// </summary>
internal class _647 : DocumentOptionHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		if (attrs == null)
		{
			return;
		}
		context.cyz.ApplyEncryption(CopyOf(attrs));
	}
}

/// <summary>
/// properties extension element: the page mode and the document information entries; all its
/// attributes are kept as the user options.
/// </summary>
internal class _648 : DocumentOptionHandler
{
	private static readonly string[] infoNames = { "title", "subject", "author", "keywords", "creator" };

	public override void start(LayoutContext context, GenericMap attrs)
	{
		if (attrs == null)
		{
			return;
		}
		GenericMap options = CopyOf(attrs);
		PdfDocument document = context.cyz;
		document.ApplyPageMode(options);
		for (int i = 0; i < infoNames.Length; i++)
		{
			string value = options.getString(infoNames[i]);
			if (value != null)
			{
				document.AddMetadata(infoNames[i], value);
			}
		}
		document.SetUserOptions(options);
	}
}

/// <summary>
/// bookmark extension element: an entry of the document outline. Bookmarks nest: the labels of the
/// open bookmarks form the path of a new one.
/// </summary>
internal class _649 : FoNodeHandler
{
	/// <summary>
	/// the labels of the open bookmark elements
	/// </summary>
	private ArrayList openLabels = new ArrayList();

	public override void start(LayoutContext context, GenericMap attrs)
	{
		string title = null;
		string destination = null;
		bool open = false;
		string color = null;
		bool bold = false;
		bool italic = false;
		if (attrs != null)
		{
			title = attrs.getString("name");
			if (title == null)
			{
				title = attrs.getString("title");
			}
			destination = attrs.getString("href");
			if (destination == null)
			{
				destination = attrs.getString("internal-destination");
			}
			if (destination != null && destination.StartsWith("#"))
			{
				destination = destination.Substring(1);
			}
			open = "true".Equals(attrs.getString("open"));
			color = attrs.getString("color");
			bold = "bold".Equals(attrs.getString("font-weight")) || "true".Equals(attrs.getString("bold"));
			italic = "italic".Equals(attrs.getString("font-style")) || "true".Equals(attrs.getString("italic"));
		}
		string label = title == null ? "" : title;
		openLabels.Add(label);
		if (title == null)
		{
			Logger.getLogger().warning(context.ebb() + " a bookmark element has no name attribute");
			return;
		}
		ObjectList path = new ObjectList();
		foreach (string openLabel in openLabels)
		{
			path.Add(openLabel);
		}
		context.cyz.GetOutlines().AddItem(path, destination, title, open, color, bold, italic);
	}

	public override void end(LayoutContext context)
	{
		if (openLabels.Count > 0)
		{
			openLabels.RemoveAt(openLabels.Count - 1);
		}
	}
}

/// <summary>
/// mask extension element: the colour-key mask of the image of the enclosing fo:external-graphic.
/// Its values attribute lists a minimum and a maximum per colour component, e.g.
/// values="250 255 250 255 250 255"; pixels inside all ranges are not painted.
/// </summary>
internal class _650 : DocumentOptionHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		FlowObject2 current = context.eay();
		if (!(current is ImageNode))
		{
			Logger.getLogger().warning(context.ebb() + " a mask element must be inside a fo:external-graphic");
			return;
		}
		string values = attrs == null ? null : attrs.getString("values");
		if (ConfigFlags.IsNullOrEmpty(values))
		{
			Logger.getLogger().warning(context.ebb() + " a mask element has no values attribute");
			return;
		}
		string[] parts = values.Split(new char[] { ' ', ',', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 0 || parts.Length % 2 != 0)
		{
			Logger.getLogger().warning(context.ebb() + " the values of a mask element must be pairs of minimum and maximum");
			return;
		}
		int[] ranges = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			if (!int.TryParse(parts[i], out ranges[i]))
			{
				Logger.getLogger().warning(context.ebb() + " the mask value '" + parts[i] + "' is not a whole number");
				return;
			}
		}
		((ImageNode)current).SetMask(new _772(ranges));
	}
}

/// <summary>
/// document-base-url extension element: the base URI that relative resources are resolved against.
/// </summary>
internal class _651 : DocumentOptionHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		string value = attrs == null ? null : attrs.getString("value");
		if (value == null && attrs != null)
		{
			value = attrs.getString("url");
		}
		if (ConfigFlags.IsNullOrEmpty(value))
		{
			Logger.getLogger().warning(context.ebb() + " a document-base-url element has no value attribute");
			return;
		}
		context.cyz.SetXmlBaseUri(value);
	}
}

/// <summary>
/// pdfx extension element: asks for PDF/X output; its attributes are kept in the document
/// properties under "pdfx" for the writer.
/// </summary>
internal class _652 : DocumentOptionHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		context.cyz.GetProperties()["pdfx"] = CopyOf(attrs);
	}
}

/// <summary>
/// custom-counter extension element: shows the value of a counter (PageNumberArea).
/// </summary>
internal class _653 : FoNodeHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		TextNode p = new PageNumberAreaFactory();
		p.InitializeFromAttributes(attrs, context);
		context.cyu._1(p);
		context._1((FlowObject2)p);
	}
}

/// <summary>
/// custom-counter-max extension element: shows the final value of a counter (SequenceNumberArea).
/// </summary>
internal class _654 : FoNodeHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		TextNode p = new SequenceNumberAreaFactory();
		p.InitializeFromAttributes(attrs, context);
		context.cyu._1(p);
		context._1((FlowObject2)p);
	}
}
