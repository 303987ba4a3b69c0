/*
 * Keeps the base URI given to it, while GetEntity passes every request straight to XmlUrlResolver
 * with the absolute URI unchanged.
 */
using System;
using System.Xml;

namespace xslfo.logical
{
	public class CustomUrlResolver : XmlUrlResolver
	{
		Uri _baseUri;

		public CustomUrlResolver( Uri baseUri )
		{
			_baseUri = baseUri;
		}

		public override System.Object GetEntity(Uri absoluteUri, 
			string role, Type ofObjectToReturn)
		{
			return base.GetEntity (absoluteUri, role, ofObjectToReturn);
		}
	}
}
