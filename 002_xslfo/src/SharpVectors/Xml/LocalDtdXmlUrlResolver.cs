using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace SharpVectors.Xml
{
	public class LocalDtdXmlUrlResolver : XmlUrlResolver
	{
		private Hashtable _lookup = new Hashtable();
		private Hashtable _dtds = new Hashtable();

		public LocalDtdXmlUrlResolver()
		{
		}

		public void AddDtd(string publicIdentifier, string localFile)
		{
			_lookup.Add(publicIdentifier, localFile);
		}

		public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
		{
			if (absoluteUri != null && _lookup.ContainsKey(absoluteUri.AbsoluteUri))
			{
				return Stream.Null;
			}

			if (absoluteUri != null && absoluteUri.AbsoluteUri.IndexOf("-//") > -1)
			{
				return Stream.Null;
			}

			// other external entities are not fetched either; an empty stream stands in for them
			return Stream.Null;
		}
	}
} // namespace SharpVectors.Xml
