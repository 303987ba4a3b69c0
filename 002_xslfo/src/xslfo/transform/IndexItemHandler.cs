/*
 * Builds an IndexItem node when the element starts and, when it ends, either writes its page
 * citations out as text or defers them. At start, the item's properties come from the attributes,
 * and a missing key only logs a warning. At end, the key looks up a citation list. If the list
 * exists, its entries are joined into one string and emitted as a child text node. Otherwise an
 * IndexCitationText carrying the key is handed on to be filled in later.
 */
using System;
using xslfo.collections;
using xslfo.layoutengine;
using xslfo.layoutengine.context;
using xslfo.transform.fo;
using Logger = torbera.logging.Logger;

namespace xslfo.transform
{
	
	/// <summary> FOTree builder handler for fo:index-item elements.</summary>
	internal class IndexItemHandler : FoNodeHandler
	{
		public override void  start(LayoutContext context, xslfo.collections.GenericMap attrs)
		{
			IndexItem fo = new IndexItem();
			fo.InitializeFromAttributes(attrs, context);
			string refIndexKey = fo.@get(223).getSpecified();
			if (ConfigFlags.IsNullOrEmpty(refIndexKey))
			{
				torbera.logging.Logger.getLogger().warning("an fo:index-item element " + "has no 'ref-index-key' attribute");
			}
			context._1(fo);
		}
		
		public override void end(LayoutContext context)
		{
			System.String pageNumberCitationSeparator = ",";
			System.String rangeSeparator = "-";
			
			FlowObject2 node = context.eay();
			// If the node from context.eay() is not an IndexItem, only base.end runs.
			if (node != null && node is IndexItem)
			{
				IndexItem fo = (IndexItem) node;
				System.String refIndexKey = fo.@get(223).getSpecified();
				if (!ConfigFlags.IsNullOrEmpty(refIndexKey))
				{
					ObjectList list = context.cyw.dut(refIndexKey);
					
					//remove out of range page number citations
					list = NodeListUtil._1(list);
					if (list != null)
					{
						System.Text.StringBuilder sb = new System.Text.StringBuilder();
						System.Collections.IEnumerator e = list.GetEnumerator();
						while (e.MoveNext())
						{
							TextNode2 pageNumberCitation = (TextNode2) e.Current;
							// The separator goes before every entry but the first, so three
							// citations give "a, b, c"; each entry appends itself, using "-" for
							// ranges.
							if (sb.Length > 0)
							{
								sb.Append(pageNumberCitationSeparator).Append(" ");
							}
							pageNumberCitation.getText(sb, rangeSeparator);
						}
						
						{
							TextNode char_Renamed = new TextNode();
							char_Renamed.AdoptProperties(fo);
							context._1(char_Renamed);
							context.eax().characters(context, sb.ToString());
							context._2();
						}
					}
					else
					{
						// the pages are not laid out yet: the text is made when the item is laid out
						IndexCitationText text = new IndexCitationText(refIndexKey);
						text.AdoptProperties(fo);
						context.cyu._1(text);
					}
				}
			}
			base.end(context);
		}
	}
}
