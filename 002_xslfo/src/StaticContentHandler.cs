/*
 * Handles an fo:static-content start tag. It records the source line and column, consumes the
 * element as text, and checks that the current node is a page sequence. It then merges the
 * element's attributes into attrs and adds a new StaticContent child to that page sequence, with
 * the element text as its static name.
 */
using System;
using System.Xml;
using GenericMap = xslfo.collections.GenericMap;
using Logger = torbera.logging.Logger;
using TORBERAException = torbera.exceptions.TORBERAException;

internal class StaticContentHandler : FoNodeHandler
{
	public StaticContentHandler()
	{
	}

	public override void start(LayoutContext context, GenericMap attrs)
	{
		// The position is taken before ReadOuterXml moves the reader, so it points at the start
		// tag; both values stay 0 when the reader has no line info.
		SourcePosition position = new SourcePosition();
		IXmlLineInfo lineInfo = context.Reader as IXmlLineInfo;
		if (lineInfo != null && lineInfo.HasLineInfo())
		{
			position.LineNumber = lineInfo.LineNumber;
			position.LinePosition = lineInfo.LinePosition;
		}

		XmlReader reader = context.Reader;
		string outerXml = reader.ReadOuterXml();
		context.ContentConsumed = true;

		FlowObject2 current = context.GetCurrentNode();
		if (!(current is PageSequence))
			throw new TORBERAException(context.GetLocation() + " Found a fo:static-content element not inside a fo:page-sequence element");

		PageSequence pageSequence = current as PageSequence;
		// A static-content after a flow is still accepted, with a warning only.
		if (pageSequence.GetFlowCount() > 0)
			Logger.getLogger().warning(context.GetLocation() + " found a fo:static-content after an fo:flow in an fo:page-sequence, the XSL-FO standard requires that fo:static-content elements come before fo:flow elements.  Output may be incorrect.");

		try
		{
			XmlTextReader attributeReader = new XmlTextReader(outerXml, XmlNodeType.Document, context.GetParserContext());
			attributeReader.XmlResolver = null;
			// Attributes read from the element go into the given map, or into a new one when none
			// was passed.
			if (attrs == null)
				attrs = new GenericMap();
			if (XmlNodeType.Element == attributeReader.MoveToContent() && attributeReader.HasAttributes)
			{
				while (attributeReader.MoveToNextAttribute())
					attrs.Add(attributeReader.Name, attributeReader.Value);
			}
		}
		catch (Exception e)
		{
			// After a failed attribute read the element is dropped and nothing is added to the
			// page sequence.
			Logger.getLogger().warning("failed to read attributes of fo:static-content").warning(e.Message);
			return;
		}

		string flowName = (string)attrs["flow-name"];
		// A missing or empty flow-name is an error, checked only after the attributes have been
		// read.
		if (flowName == null || flowName.Length == 0)
			throw new TORBERAException(context.GetLocation() + " fo:static-content has no flow-name attribute ");

		StaticContent staticContent = new StaticContent();
		staticContent.InitializeFromAttributes(attrs, context);
		staticContent.SetValueSet(position);
		pageSequence.AddChild(staticContent);
		staticContent.SetStaticName(outerXml);
	}

	public override void end(LayoutContext context)
	{
		base.end(context);
	}
}
