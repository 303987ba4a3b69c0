/*
 * Handles the start of fo:retrieve-marker. It reads the class name, search scope and retrieve
 * position, then looks up a marker through the layout context. When the marker has a flow id and a
 * content builder is present, it replays the marker's XML nodes into that builder.
 */
using System;
using System.Xml;
using torbera;
using torbera.logging;
using xslfo.collections;

/**
 * Start element handling for fo:retrieve-marker
 */
internal class RetrieveMarkerHandler : FoNodeHandler
{
	public override void start(LayoutContext context, GenericMap attrs)
	{
		FlowObject2 a = new FlowObject2();
		a.ApplyAttributes(context, attrs);

		String class_name = a.get(169).getString();
		String search_scope = a.get(171).getString();
		String retrieve_position = a.get(170).getString();

		int pageSeqStart =0;

		PageLayout pv = context.cyw.dua();
		if (pv != null)
		{
			pageSeqStart = pv.GetLogicalPageNumber();
		}

		// A non-null value outside the four listed positions is logged and replaced by
		// first-including-carryover; a null value is passed on unchanged.
		if (retrieve_position != null && 
			!"first-including-carryover".Equals(retrieve_position) &&
			!"last-ending-within-page".Equals(retrieve_position) &&
			!"last-starting-within-page".Equals(retrieve_position) &&
			!"first-starting-within-page".Equals(retrieve_position))
		{
			Logger.getLogger().warning("The value '" + retrieve_position + "' is not a valid value for the attribute 'retrieve-position");
			retrieve_position = "first-including-carryover";
		}

		PageSequence pageseq = null;
		long pageid = 0;
		if (context.cyv != null)
		{
			pageseq = context.cyv.getCurrentPageSequence();
			if (pageseq != null)
			{
				pageid = pageseq.GetNodeId();
			}
		}
		ExtentTracker marker = context.cyw._1(class_name, retrieve_position,
		    pageSeqStart, search_scope, pageid);
		
		if (marker != null)
		{
			String sid = marker.IsPlacedInFlow();
			ContentBuilder visitor = context.cyx;
			
			if (sid != null && visitor != null)
			{
				// Makes context._3 in the finally block run only after context._1(sid) has
				// returned without throwing.
				Boolean pushedViaification = false;
				
				try
				{
					context._1(sid);

					pushedViaification = true;

					context.eay();
					// A pending cyy node is handled before the reader advances. Whitespace,
					// comments, the declaration and marker elements are skipped.
					while (context.cyy || context.cyt.Read())
					{
						if (context.cyy)
						{
							context.cyy = false;
						}
						if (context.cyt.NodeType != XmlNodeType.Whitespace &&
							context.cyt.NodeType != XmlNodeType.Comment &&
							context.cyt.NodeType != XmlNodeType.XmlDeclaration &&
							!"marker".Equals(context.cyt.LocalName))
						{
							visitor._1(context, (ContentNode) context.cyu);
						}
					}
				}
				catch(System.Exception e)
				{
					// Failures are logged as two warnings and not rethrown, so the handler returns
					// normally.
					Logger.getLogger().warning("Exception creating content from fo:retrieve-marker at "
					+ marker.GetLocationText()).warning(e.Message);
				}
				finally
				{
					if (pushedViaification)
					{
						context._3();
					}
				}
			}
		}
	}

	public override void end(LayoutContext context)
	{
	}
}
