/*
 * Handles an fo:marker start tag. It reads the whole element as text and marks the content
 * consumed, re-parses that text to collect its attributes, and builds a marker node from them. The
 * marker is registered under its class name and attached to its parent and to the current node.
 */
using System;
using System.Xml;
using GenericMap = xslfo.collections.GenericMap;
using Logger = torbera.logging.Logger;

internal class MarkerHandler : FoNodeHandler
{
	public MarkerHandler()
	{
	}

	public override void start(LayoutContext context, GenericMap attrs)
	{
		XmlReader reader = context.Reader;
		string outerXml = reader.ReadOuterXml();
		// Flags the context that this element's content has already been read here.
		context.ContentConsumed = true;

		ExtentTracker marker = new ExtentTracker();
		marker.SetLabel(outerXml);
		try
		{
			XmlTextReader attributeReader = new XmlTextReader(outerXml, XmlNodeType.Document, context.GetParserContext());
			// A null resolver keeps the re-parse from fetching external resources.
			attributeReader.XmlResolver = null;
			GenericMap markerAttrs = new GenericMap();
			if (XmlNodeType.Element == attributeReader.MoveToContent() && attributeReader.HasAttributes)
			{
				while (attributeReader.MoveToNextAttribute())
					markerAttrs.Add(attributeReader.Name, attributeReader.Value);
			}
			marker.InitializeFromAttributes(markerAttrs, context);

			string className = marker.get(168).getString();
			if (className != null)
				context.Markers.Register(className, marker);

			PageSequence pageSequence = marker.GetPageSequenceAncestor();
			if (pageSequence != null)
				marker.SetStamp(pageSequence.GetNodeId());

			TableArea table = marker.GetListSelfOrAncestor();
			if (table != null)
				marker.SetStamp(table.ResetCachedMetrics());

			FlowObject2 parent = marker.GetParent();
			// Markers directly under a flow or a static content are flagged as first in page.
			if (parent != null && (parent is Flow || parent is StaticContent))
				marker.SetFirstInPage(true);
			if (parent != null)
				parent.AddMarker(marker);

			FlowObject2 current = context.GetCurrentNode();
			if (current != null)
				current.AddMarker(marker);
		}
		catch (Exception e)
		{
			// A failure at any step is logged, and the steps after it are skipped, so the marker
			// may stay unregistered or unattached.
			Logger.getLogger().warning("Failed to read attributes of fo:marker element " + e.Message);
		}
	}
}
