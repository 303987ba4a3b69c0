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
/// version extension element: the version number of the formatter (torbera.Versioning), as text
/// in the current block.
/// </summary>
internal class _645 : FoNodeHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		TextNode node = new TextNode();
		node.InitializeFromAttributes(attrs, context);
		node.SetText(Convert.ToString(torbera.Versioning.Version, Formats.InvariantCulture));
		context.cyu._1(node);
		context._1((FlowObject2)node);
	}
}

/// <summary>
/// custom extension element: a named object of the document (name, value), written as a custom
/// entry of the document information.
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
		context.cyz.AddNamedObject(name, value == null ? "" : value);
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
			// the names of the property registry: title, internal-destination, open, color,
			// font-weight and font-style
			title = attrs.getString("title");
			destination = attrs.getString("internal-destination");
			open = "true".Equals(attrs.getString("open"));
			color = attrs.getString("color");
			string weight = attrs.getString("font-weight");
			bold = "bold".Equals(weight) || "bolder".Equals(weight) || "700".Equals(weight) || "800".Equals(weight) || "900".Equals(weight);
			italic = "italic".Equals(attrs.getString("font-style")) || "oblique".Equals(attrs.getString("font-style"));
		}
		string label = title == null ? "" : title;
		openLabels.Add(label);
		if (title == null)
		{
			Logger.getLogger().warning(context.ebb() + " a bookmark element has no title attribute");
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
/// Pixels of its color (as #rrggbb or a colour name) are not painted.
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
		string color = attrs == null ? null : attrs.getString("color");
		ObjectList rgb = ConfigFlags.IsNullOrEmpty(color) ? new ObjectList() : ColorWriter.GetRgb(color.Trim());
		if (rgb.Count != 3)
		{
			Logger.getLogger().warning(context.ebb() + " a mask element needs a color attribute");
			return;
		}
		// [min max] per colour component: the key colour in 0-255
		int[] ranges = new int[6];
		for (int i = 0; i < 3; i++)
		{
			ranges[2 * i] = ranges[2 * i + 1] = (int)Math.Round((float)rgb[i] * 255);
		}
		// the image is cached and shared by every use of its source: the mask goes on a copy
		ImageNode node = (ImageNode)current;
		if (node.GetImage() != null)
		{
			node.SetImage(node.GetImage().CopyAs(node.GetImage().dgv() + "#mask(" + color + ")"));
		}
		node.SetMask(new _772(ranges));
	}
}

/// <summary>
/// document-base-url extension element: the base URI that relative resources are resolved
/// against, given by src (as in fo:external-graphic) and set as DocumentBase.SetXmlBaseUri does.
/// </summary>
internal class _651 : DocumentOptionHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		string value = attrs == null ? null : attrs.getString("src");
		if (value != null)
		{
			value = value.Trim();
			if (value.StartsWith("url(") && value.EndsWith(")"))
			{
				value = value.Substring(4, value.Length - 5).Trim().Trim('\'', '"');
			}
		}
		if (ConfigFlags.IsNullOrEmpty(value))
		{
			Logger.getLogger().warning(context.ebb() + " a document-base-url element has no src attribute");
			return;
		}
		context.cyz.SetXmlBaseUri(value);
	}
}

/// <summary>
/// pdfx extension element: asks for PDF/X output (PdfFile writes the output intent, the version and
/// the trim boxes); its attributes (src and color-profile-name, as on fo:color-profile: the ICC
/// profile and the print condition) are kept in the document properties under "pdfx" for it.
/// </summary>
internal class _652 : DocumentOptionHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		context.cyz.GetProperties()["pdfx"] = CopyOf(attrs);
	}
}

/// <summary>
/// custom-counter extension element: shows the value of the counter named by its counter-name
/// (PageNumberArea), counting as its counter-pre-increment / counter-post-increment say, from its
/// counter-initial-value.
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
/// custom-counter-max extension element: shows the highest value the counter named by its
/// counter-name has shown when this is laid out (SequenceNumberArea: the last value displayed).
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
