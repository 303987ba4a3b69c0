/*
 * Turns an fo:instream-foreign-object element into an ImageNode whose image is built from its svg
 * child. start reads the attributes, takes the child markup from the shared reader, registers it
 * with the render context under a fresh id and appends the node only when an image source comes
 * back. end calls context._2() only when context.eay() is an ImageNode.
 */
using System;
using System.Xml;
using System.Text;
using torbera.logging;
using xslfo.collections;



internal class InstreamForeignObjectHandler : FoNodeHandler
	{
		private static long svgCounter;

		private String ReadSvgMarkup(XmlReader reader)
		{
			StringBuilder sb = new StringBuilder();
			// Advances one node, then MoveToContent skips to the first content node; ReadOuterXml
			// consumes the whole svg subtree, and any other root yields an empty string.
			reader.Read();
			reader.MoveToContent(); // moves over whitespace and pi and comments to the root element
			if (reader.NodeType == XmlNodeType.Element)
			{
				if ("svg".Equals(reader.LocalName))
				{
					sb.Append(reader.ReadOuterXml());
				}
				else
				{
					Logger.getLogger().severe("expected fo:instream-foreign-Object to contain <svg> as only child node");
				}
			}
			return sb.ToString();
		}
		
		override
		public void start(LayoutContext context, GenericMap attrs)
		{
			ImageNode fob = new ImageNode();
			fob.InitializeFromAttributes(attrs, context);
			
			FlowObject2 b = context.cyu.FindAncestorOfType(typeof(CompositeBlock));
			if (b == null)
			{
				Logger.getLogger().warning("found an fo:instream-foreign-Object not inside an fo:block");
			}
			
			int preferredHeight = -1;
			if (fob.HasSpecifiedProperty(268))
			{
				try
				{
					preferredHeight = fob.get(268).getInteger();
				}
				catch (System.Exception)
				{}
			}
			
			XmlReader reader = context.cyt;
			String svg = ReadSvgMarkup(reader);
			
			// Ids run inline-svg-0, inline-svg-1 and so on across all handler instances, since the
			// counter is static.
			String id = "inline-svg-" + (svgCounter++);
			
			RenderContext rc = context.cyv.getRC();
			ImageSource svgResource = rc._1(id, svg, preferredHeight);
			if (svgResource != null)
			{
				fob.SetImage(svgResource);
				svgResource._1(id);
				svgResource._3(id);
				
				context.cyu.appendText(fob);
			}
		}

		override
		public void end(LayoutContext context)
		{
			if (context.eay() is ImageNode)
			{
				context._2();
			}
		}
	}
