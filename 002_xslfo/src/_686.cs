using System;
using torbera.logging;
using xslfo;
using xslfo.collections;

/// <summary>
/// fo:external-graphic: loads the image named by src (from the document's image cache, the named
/// images, a data URL, a resource, a URI or a file relative to the base URIs), puts it in an
/// ImageNode and adds that to the current block.
/// </summary>
internal class _686 : FoNodeHandler
{
	private const string ImageDataPrefix = "data:";

	/// <summary>
	/// url('x'), url("x") and url(x) give x; anything else is returned trimmed
	/// </summary>
	private static string UnwrapUrl(string value)
	{
		if (value == null)
		{
			return null;
		}
		string s = value.Trim();
		if (s.StartsWith("url(") && s.EndsWith(")"))
		{
			s = s.Substring(4, s.Length - 5).Trim();
		}
		if (s.Length >= 2 && ((s[0] == '\'' && s[s.Length - 1] == '\'') || (s[0] == '"' && s[s.Length - 1] == '"')))
		{
			s = s.Substring(1, s.Length - 2);
		}
		return s;
	}

	/// <summary>
	/// the bytes of the image, or null
	/// </summary>
	private static byte[] LoadBytes(LayoutContext context, string source)
	{
		ImageLoader2 loader = new ImageLoader2();
		RenderContext rc = context.cyw;
		if (source.StartsWith(ImageDataPrefix))
		{
			return loader.LoadFromDataUrl(rc, source);
		}
		if (source.StartsWith(_664.bfp))
		{
			return loader.LoadFromResource(source);
		}
		if (PathUtil.IsURI(source))
		{
			return loader.LoadFromUri(rc, source);
		}
		if (PathUtil.IsRootedPath(source))
		{
			return loader.LoadFromFile(rc, source);
		}
		// a relative name: each base URI in turn, the last one pushed first
		ObjectList baseUris = context.cyz.GetContentList();
		ObjectList visited = new ObjectList();
		for (int i = baseUris.Count - 1; i >= 0; i--)
		{
			string baseUri = (string)baseUris[i];
			if (ConfigFlags.IsNullOrEmpty(baseUri))
			{
				continue;
			}
			try
			{
				if (PathUtil.IsURI(baseUri))
				{
					byte[] data = loader.LoadFromRelativeUri(visited, baseUri, source);
					if (data != null)
					{
						return data;
					}
				}
				else
				{
					string path = baseUri;
					if (!path.EndsWith("/") && !path.EndsWith("\\"))
					{
						path = path + "/";
					}
					path = path + source;
					if (PathUtil.FileExists(path))
					{
						return loader.LoadFromFile(rc, path);
					}
				}
			}
			catch (Exception e)
			{
				Logger.getLogger().info("image '" + source + "' not found under '" + baseUri + "' " + e.Message);
			}
		}
		if (PathUtil.FileExists(source))
		{
			return loader.LoadFromFile(rc, source);
		}
		return null;
	}

	/// <summary>
	/// the image decoded from its bytes (PNG or JPEG), or null
	/// </summary>
	private static ImageSource Decode(RenderContext rc, byte[] data, string source)
	{
		if (data == null || data.Length < 4)
		{
			return null;
		}
		if (data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G')
		{
			return new PngLoader(data, source).Load(rc, UserAgent.ConvertPNGToJPEG);
		}
		if (data[0] == 0xFF && data[1] == 0xD8)
		{
			return new JpegLoader(data, source).Load(rc, false);
		}
		Logger.getLogger().warning("image '" + source + "' is not a PNG or JPEG image");
		return null;
	}

	public override void start(LayoutContext context, GenericMap attrs)
	{
		ImageNode node = new ImageNode();
		node.InitializeFromAttributes(attrs, context);

		string source = UnwrapUrl(node.get(228).getString());
		if (ConfigFlags.IsNullOrEmpty(source))
		{
			Logger.getLogger().warning(context.ebb() + " a fo:external-graphic does not have a src attribute");
			context._1((FlowObject2)node);
			return;
		}

		int dpi = 0;
		if (node.HasSpecifiedProperty(268))
		{
			try
			{
				dpi = node.get(268).getInteger();
			}
			catch (Exception)
			{
			}
		}

		PdfDocument document = context.cyz;
		ImageSource image = document.GetCachedImage(source, dpi);
		if (image == null)
		{
			try
			{
				byte[] data = LoadBytes(context, source);
				image = Decode(context.cyw, data, source);
			}
			catch (Exception e)
			{
				Logger.getLogger().warning("failed to load image '" + source + "' " + e.Message);
			}
			if (image != null)
			{
				image._1(source);
				document.CacheImage(image, dpi);
			}
		}

		if (image == null)
		{
			Logger.getLogger().warning(context.ebb() + " cannot load image '" + source + "'");
		}
		else
		{
			node.SetImage(image);
			context.cyu._1(node);
		}
		context._1((FlowObject2)node);
	}
}
