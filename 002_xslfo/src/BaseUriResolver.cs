using System;
using System.Xml;
using torbera.logging;
using xslfo;

/**
 * This entity resolver is used when resolving external entities by the XSLT engine.
 */
class BaseUriResolver : XmlUrlResolver
{
	private ObjectList baseURI_XML; /** baseURIs found for the XML */
	private Uri baseURI_XSL; /** baseURI found from XSLT FileStream */

	public BaseUriResolver(ObjectList baseUri_XML, string baseUri_XSL)
	{
		baseURI_XML = baseUri_XML;
		baseURI_XSL = TranslateBaseURI(baseUri_XSL, "xsl");
	}

	/// <summary>
	/// Turns a file path or URI into a directory URI; a null or empty value yields the current
	/// working directory.
	/// </summary>
	private Uri TranslateBaseURI(string baseUri, string kind)
	{
		Uri uri = null;
		if (ConfigFlags.IsNullOrEmpty(baseUri))
		{
			uri = new Uri(PathUtil.GetCurrentDirectory());
		}
		else
		{
			// A path ending in .xml names a file, so only its directory serves as the base.
			if (baseUri.EndsWith(".xml"))
			{
				baseUri = PathUtil.GetDirectoryPath(baseUri);
			}
			baseUri = baseUri.Replace("\\", "/");
			// The trailing slash keeps the last segment during Uri resolution: base "a/b/" with
			// "c.xsl" gives "a/b/c.xsl", while "a/b" would give "a/c.xsl".
			if (!baseUri.EndsWith("/")) baseUri += "/";
			try
			{ 
				uri = new Uri(baseUri);
			}
			catch(UriFormatException ufe)
			{
				if (baseUri.StartsWith("\\") ||
					baseUri.StartsWith("/"))
				// hmm, we're assuming this is Window$
				{
					string tmpBaseURI = "file:///" + PathUtil.GetCurrentDrive();
					tmpBaseURI += baseUri;
					Logger.getLogger().info("trying to use " + tmpBaseURI + " as base URI for " + kind);

					uri = new Uri(tmpBaseURI);
					Logger.getLogger().info("absolute path is now " + uri.AbsolutePath);
				}
				else if (baseUri.Length > 1 && baseUri[1] == ':')
				{
					// Hmm, assume Windows$ (still)
					string tmpBaseURI = "file:///" + baseUri;
					Logger.getLogger().info("trying to use " + tmpBaseURI + " as base URI for " + kind);

					uri = new Uri(tmpBaseURI);
					Logger.getLogger().info("absolute path is now " + uri.AbsolutePath);
				}
				else
				{
					// assume relative to current working directory
					string tmpBaseURI = "file:///" + PathUtil.GetCurrentDirectory();
					if (!tmpBaseURI.EndsWith("/")) tmpBaseURI += "/";
					tmpBaseURI += baseUri;
					tmpBaseURI = tmpBaseURI.Replace("\\", "/");

					Logger.getLogger().info("trying to use " + tmpBaseURI + " as base URI for " + kind);

					uri = new Uri(tmpBaseURI);
					Logger.getLogger().info("absolute path is now " + uri.AbsolutePath);
				}
			}
		}
		return uri;
	}

	public override object GetEntity(
		Uri absoluteUri,
		string role,
		Type ofObjectToReturn)
	{
		// called after ResolveUri is called
		return base.GetEntity(absoluteUri, role, ofObjectToReturn);
	}

	public override Uri ResolveUri(
		Uri incomingBaseUri,
		string relativeUri)
	{
		// if we have neither xml nor xsl base uri, return the supplied
		// if we _do_ have an xsl base uri then accept the incoming
		// if we _do not_ have an xsl base uri, use the first of
		// xml base

		if (baseURI_XML == null && baseURI_XSL == null)
		{
			return base.ResolveUri(incomingBaseUri, relativeUri);
		}
		if (incomingBaseUri != null &&
			baseURI_XSL == null)
		{
			return base.ResolveUri(incomingBaseUri, relativeUri);
		}

		if (relativeUri != null)
		{
			String url = relativeUri.ToString();

			// An absolute URI ignores every base.
			if (PathUtil.IsURI(url))
			{
				return (Uri)base.ResolveUri(null, relativeUri);
			}

			foreach (String xmlBase in baseURI_XML)
			{
				try
				{
					Uri xmlBaseURI = TranslateBaseURI(xmlBase, "xml");

					Object entry = base.ResolveUri(xmlBaseURI, relativeUri);
					if (entry != null && entry is Uri)
					{
						// ok, make sure it's not a pretend resolved URI
						// XmlResolver turns all file/http into Uris, even if they're not there
						bool available = true;
						// XmlUrlResolver returns a Uri even for a missing resource, so the entity
						// is opened and closed to prove it exists; any failure falls through to
						// the next base.
						try
						{
							((System.IO.Stream)base.GetEntity((Uri)entry, null, null)).Close();
						}
						catch (Exception e)
						{
							available = false;
						}
						if (available)
						{
							return (Uri)entry;
						}
					}
				}
				catch (Exception e)
				{
					// try others before giving up and trying base stuff
				}
			}

			if (baseURI_XSL != null)
			{
				// try using supplied stylesheet uri
				Object entry = base.ResolveUri(baseURI_XSL, relativeUri);
				if (entry != null && entry is Uri)
				{
					// ok, make sure it's not a pretend resolved URI
					// XmlResolver turns all file/http into Uris, even if they're not there
					bool available = true;
					try
					{
						((System.IO.Stream)base.GetEntity((Uri)entry, null, null)).Close();
					}
					catch (Exception e)
					{
						available = false;
					}
					if (available)
					{
						return (Uri)entry;
					}
				}
			}
			// everything else has failed, so let XmlUrlResolver have a shot
		}
		return base.ResolveUri(incomingBaseUri, relativeUri);
	}
}
