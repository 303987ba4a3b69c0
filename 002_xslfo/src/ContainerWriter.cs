/*
 * Renders layout areas onto a Page. Each writer writes its area's attributes and properties, then
 * passes child areas to WriterRegistry.WriteChildren, or renders nested parts directly: a table
 * renders its header, footer and bodies, a body writes its rows, and a row writes its cells. Block
 * containers look up an image writer by the image's type. Line blocks either render each pending
 * line or place lines that hold image items through BoxLayout and BoxPlacement.
 * NamedResourceCollection gathers named destination arrays and writes them as a Names array sorted
 * by key.
 */
using System;
using torbera.exceptions;
using xslfo;
using xslfo.properties;
using xslfo.collections;

/**
 * Writes a composite block out to a page
 **/
class ContainerWriter : DestinationWriterBase, AreaWriter
{
	/// <summary>
	/// Protected so that ColorInheritanceWriter can derive from it; callers use the shared instance
	/// returned by Instance.
	/// </summary>
	protected ContainerWriter()
	{
	}

	public static ContainerWriter Instance()
	{
		return instance;
	}

	public virtual void write(Page page, Object obj)
	{
		// The cast runs before the null check, so an object of any other type throws
		// InvalidCastException, while a null object just returns.
		CompositeBlock area = (CompositeBlock)obj;
		if (area == null) return;

		// Order matters: attributes first, then properties with the collapsed-border flag false,
		// and children last, so that children are drawn over the container.
		WriteAttributes(page, (FlowObject2)area);

		PropertyWriter.WriteProperties(page, area, false);

		WriterRegistry.WriteChildren(page, area.GetChildren());
	}

	private static ContainerWriter instance = new ContainerWriter();
}
/**
  * Writes a table cell, taking an unset color from its row, body, column or table
  */
class ColorInheritanceWriter : ContainerWriter
{
	private const short COLOR = 27;

	protected ColorInheritanceWriter()
	{
	}

	public static ColorInheritanceWriter Instance()
	{
		return instance;
	}

	/**
	 * Writes a TableCell to a page,
	 * delegating to super's write(Page, Object)
	 */
	public override void write(Page page, Object obj)
	{
		TableCell lineArea = obj as TableCell;
		if (lineArea == null) return;

		// Index 27 is the key used both to read the cell's color and to store an inherited one.
		Property property = lineArea.get(COLOR);
		ColorValue pc = property.getColor(lineArea);
		// The search runs only when the cell's own color exists and is transparent. It goes cell,
		// row, body, column entry, table, and the first non-transparent color found is copied into
		// the cell.
		if (pc != null && pc.IsTransparent())
		{
			// color is not defined here, need to go up a level
			bool set = false;
			// The parent is cast to TableRow, so a cell whose parent has another type throws here.
			TableRow inline = (TableRow)lineArea.GetParent();
			if (inline != null)
			{
				pc = inline.get(COLOR).getColor(inline);
				if (!pc.IsTransparent())
				{
					// use the color value
					lineArea.SetColorValue(COLOR, pc);
					set = true;
				}
				else
				{ // still haven't found anything
					// so look at the table body
					TableBody ba = (TableBody)inline.GetParent();
					if (ba != null)
					{
						pc = ba.get(COLOR).getColor(ba);
						if (!pc.IsTransparent())
						{
							// use the color value
							lineArea.SetColorValue(COLOR, pc);
							set = true;
						}
						else
						{ // still haven't found anything
							// so look at the entry for the cell's index
							int i = lineArea.GetRowIndex();
							ObjectList lines = ba.GetTableRows();
							if (lines != null && lines.Count > i)
							{
								Object l = lines[i];
								TableColumnArea line = (TableColumnArea)l;
								pc = line.get(COLOR).getColor(line);
								if (!pc.IsTransparent())
								{
									// use the color value
									lineArea.SetColorValue(COLOR, pc);
									set = true;
								}
							}
							// The table is consulted only when the column entry was missing or
							// transparent.
							if (!set)
							{
								// still haven't found anything - so go up
								// to the table
								TableArea pageViewport = (TableArea)ba.GetParent();
								if (pageViewport != null)
								{
									pc = pageViewport.get(COLOR).getColor(pageViewport);
									if (!pc.IsTransparent())
									{
										// use the color value
										lineArea.SetColorValue(COLOR, pc);
										set = true;
									}
								}
							}
						}
					}
				}
			}

			if (set)
			{ // our Attributes have changed, so rebuild
				// The background is rebuilt only after a color was actually copied into the cell.
				lineArea.UpdateBackgroundColor();
			}

		}
		// Every TableCell reaches the container write, whether or not any color was inherited.
		base.write(page, obj);
	}

	private static ColorInheritanceWriter instance = new ColorInheritanceWriter();

}
class SimpleAreaWriter : InlineAreaWriter
{
	// writes a leader: by leader-pattern a rule (by rule-style solid, double or dashed), a row of dots
	// or nothing (space); then its destination
	private const short LEADER_PATTERN = 149;

	private const short RULE_STYLE = 152;

	public override void write(Page page, object obj)
	{
		Leader leader = obj as Leader;
		if (leader == null)
		{
			// Objects that are not a Leader are written by the inline writer unchanged.
			base.write(page, obj);
			return;
		}

		WriteAttributes(page, leader);
		WriteDecorations(page, leader);

		// For the rule pattern, a dotted style also uses the region ancestor's items. Any style
		// that matches none of the named values, including a null one, builds a plain rule.
		string pattern = leader.@get(LEADER_PATTERN).getSpecified();
		if ("rule".Equals(pattern))
		{
			string style = leader.@get(RULE_STYLE).getSpecified();
			ContentAppender rule = null;
			if ("double".Equals(style))
			{
				rule = leader.GetPageAncestor();
			}
			else if ("dashed".Equals(style) || "dotted".Equals(style))
			{
				rule = leader.GetRegionAncestor();
			}
			else if (!"none".Equals(style))
			{
				rule = leader.BuildRule();
			}
			if (rule != null)
			{
				foreach (IRenderable drawable in rule.GetItems())
				{
					page.AddDrawable(drawable);
				}
			}
		}
		else if ("dots".Equals(pattern) || "use-content".Equals(pattern))
		{
			// Both dots and use-content write the built dots as children. Any other pattern writes
			// no content, but the destination is still written below.
			WriterRegistry.WriteChildren(page, leader.BuildLeaderDots(page.dte()));
		}

		WriteDestinationIfNeeded(page, leader);
	}
}

/**
 * writes a leader area and its image block out to a page
 */
class LeaderWriter : InlineAreaWriter
{
	public override void write(Page page, Object obj)
	{
		ContainerBox area = (ContainerBox)obj;
		// The cast comes before this check, so only a null object returns here; any other type
		// throws at the cast.
		if (obj == null) return;

		WriteDecorations(page, (InlineArea)area);

		// The image block is rendered only when present; decorations and the destination are
		// written either way.
		BlockContainer imageSpace = area.GetImageBlock();
		if (imageSpace != null)
		{
			imageSpace.Render(page);
		}

		WriteDestinationIfNeeded(page, area);
	}
}
/**
 * writes a table row and its cells out to a page.
 */
class TableCellWriter : DestinationWriterBase, AreaWriter
{
	private TableCellWriter()
	{
	}

	public static TableCellWriter Instance()
	{
		return instance;
	}

	public void write(Page page, Object obj)
	{
		TableRow area = obj as TableRow;
		if (area == null) return;

		WriteAttributes(page, (FlowObject2)area);

		// The collapsed-border flag comes from BorderModelHelper for the row itself.
		PropertyWriter.WriteProperties(page, area, BorderModelHelper.UsesCollapsedBorders(area));
		WriterRegistry.WriteChildren(page, area.GetCells());
	}

	private static TableCellWriter instance = new TableCellWriter();
}
/**
 * writes a table body and its rows out to a page.
 */

class TableRowWriter : DestinationWriterBase, AreaWriter
{
	public void write(Page page, Object obj)
	{
		TableBody area = obj as TableBody;
		if (area == null) return;
		WriteAttributes(page, (FlowObject2)area);

		PropertyWriter.WriteProperties(page, area, BorderModelHelper.UsesCollapsedBorders(area));
		WriterRegistry.WriteChildren(page, area.GetRowGroup().ToList());
	}
}
class BorderModelHelper
{
	private const short BORDER_SEPARATION = 197;

	private BorderModelHelper()
	{ } // prohibit creation
	/// <summary>
	/// Rules: a null area gives true; a TableCell gives false; a TableArea whose border-separation
	/// is specified as "separate" gives false; anything else gives true. Example: a TableArea with
	/// "collapse" falls through and returns true.
	/// </summary>
	public static bool UsesCollapsedBorders(FlowObject2 area)
	{
		if (area == null)
		{
			return true;
		}

		if (area is TableCell)
		{
			return false;
		}

		if (area is TableArea)
		{
			// separate border model
			String border_sep =
				area.get(BORDER_SEPARATION).getSpecified();
			if ("separate".Equals(border_sep))
			{
				return false;
			}
		}

		return true;
	}

}
/**
 * writes a table area out to a page
 */
class TableWriter : DestinationWriterBase, AreaWriter
{
	public void write(Page page, Object obj)
	{
		TableArea area = (TableArea)obj;
		if (area == null) return;

		WriteAttributes(page, (FlowObject2)area);

		PropertyWriter.WriteProperties(page, area, BorderModelHelper.UsesCollapsedBorders(area));

		// Header and footer render before the bodies; each body in the list is cast to TableBody
		// as it is enumerated.
		TableHeader beforeFloat = area.GetHeader();
		if (beforeFloat != null)
		{
			beforeFloat.Render(page);
		}
		TableFooter normalFlow = area.GetFooter();
		if (normalFlow != null)
		{
			normalFlow.Render(page);
		}

		ObjectList footnotes = area.GetBodies();
		foreach (TableBody bba in footnotes)
		{
			bba.Render(page);
		}
	}
}
/**
 * writes a table caption area and its table out to a page
 */
class TableCaptionWriter : DestinationWriterBase, AreaWriter
{
	public void write(Page page, Object obj)
	{
		TableCaptionArea area = (TableCaptionArea)obj;
		if (area == null) return;

		WriteAttributes(page, (FlowObject2)area);

		// Caption content renders before the table, and either part may be missing.
		TableCaptionContent content = area.IsPlacedInFlow();
		TableArea reference = area.GetTable();
		if (content != null)
		{
			content.Render(page);
		}

		if (reference != null)
		{
			reference.Render(page);
		}
	}
}
/**
 * Writes a block container and its image out to a page, using the image writer
 * registered for the image's type.
 */
class BlockWriter : DestinationWriterBase, AreaWriter
{
	public void write(Page page, Object obj)
	{
		BlockContainer area = obj as BlockContainer;
		if (area == null) return;

		WriteAttributes(page, (FlowObject2)area);

		ImageSource image = area.GetImage();

		if (image != null)
		{
			// Bounds are set before the writer lookup so that the writer sizes the image to the
			// content rectangle. An image with no registered writer throws; a block without an
			// image writes only its attributes.
			image.SetBounds(area.GetContentRectangle());
			IImageWriter imageWriter = WriterRegistry.GetImageWriter(image);
			if (imageWriter == null)
			{
				throw new TORBERAException("Cannot find a PDF writer for Object of type '"
					+ image.GetType().Name + "'");
			}
			imageWriter.write(page, image, area);
		}
	}
}

class ImageBlockWriter : IImageWriter
{

	public void write(
		Page page,
		ImageSource image,
		BlockContainer block)
	{
		// The page's render context must be a PdfPageWriter, and the image resource it returns
		// must be a PdfImageObject; the wrapper copies the block's clip, offsets and size before
		// it is added to the page.
		PdfPageWriter pPage = (PdfPageWriter)page.GetRenderContext();
		PdfImageObject pImage = (PdfImageObject)pPage.GetImageResource(image);

		PdfImageBlock bg = new PdfImageBlock(pImage);
		bg.SetClipRect(block.GetClipRect());
		bg.SetParent(block);
		bg.SetOffsetX(block.area.offsetX);
		bg.SetOffsetY(block.area.offsetY);
		bg.SetSize(block.GetWidth(), block.GetHeight());
		bg.SetImageProperties(image.GetImageProperties());
		page.AddGraphic(bg);
	}
}

/// <summary>
/// These subclasses declare no members, so they write exactly as ImageBlockWriter does.
/// </summary>
class ImageBlockWriterSimple : ImageBlockWriter
{

}
class ImageBlockWriterScaled : ImageBlockWriter
{

}
class ImageBlockWriterClipped : ImageBlockWriter
{

}

/**
 * External graphic X Object Renderer
 */
class ExternalImageWriter : IImageWriter
{
	public void write(
		Page page,
		ImageSource image,
		BlockContainer block)
	{
		PdfPageWriter pPage = (PdfPageWriter)page.GetRenderContext();
		// Unlike ImageBlockWriter, the resource is cast to PdfPage and the block's x and y scale
		// are applied as well.
		PdfPage pImage = (PdfPage)pPage.GetImageResource(image);

		PdfExternalGraphic bg = new PdfExternalGraphic(pImage);
		bg.SetClipRect(block.GetClipRect());
		bg.SetParent(block);
		bg.SetOffsetX(block.area.offsetX);
		bg.SetOffsetY(block.area.offsetY);

		bg.SetSize(block.GetWidth(), block.GetHeight());
		bg.SetScale(block.GetScaleX(), block.GetScaleY());
		bg.SetImageProperties(image.GetImageProperties());

		page.AddGraphic(bg);
	}
}
/**
 * Writes a collection of line areas out to a page.
 */
class ItemCollectionWriter
{
	/**
	 * Render each line area in the collection onto the page
	 */
	public void WriteAll(Page page, ObjectList vals)
	{
		// An empty or null list writes nothing; every element is cast to LineArea.
		if (vals == null || vals.Count == 0)
		{
			return;
		}

		foreach (LineArea val in vals)
		{
			val.Render(page);
		}
	}
}
/**
 * Writes the pending lines of a line block area out to a page
 **/
class RowGroupWriter : AreaWriter
{
	private RowGroupWriter()
	{
	}
	public static RowGroupWriter Instance()
	{
		return instance;
	}

	public void write(Page page, Object obj)
	{
		LineBlockArea area = obj as LineBlockArea;
		if (area == null) return;

		RenderContext rc = page.GetRenderContext();

		foreach (LineArea i in area.getPendingLines())
		{
			bool debugMode = false;
			// A line takes the box layout path only when image layout is enabled in the render
			// context and the line holds image items; every other line renders itself.
			if (!rc.IsImageLayoutDisabled() &&
				i.hasImageItems())
			{
				debugMode = true;
			}
			if (!debugMode)
			{
				i.Render(page);
			}
			else
			{
				int siblingBlockPosition = 0;
				// The parent area's extent is the width the layout gets; when it is zero, the
				// line's recalculated inline width is used instead.
				siblingBlockPosition = i.GetParent().area.extent;
				if (siblingBlockPosition == 0)
				{
					siblingBlockPosition = i.recalculateInlineWidth();
				}
				BoxLayout ccs = new BoxLayout(
					i,
					page.GetPageLayout().GetLogicalPageNumber(),
					siblingBlockPosition);

				// The area offset is applied and the layout configured before placement, so that
				// Place works with final positions and options.
				i.applyAreaOffset(i.GetReferenceAncestor());

				ccs.Configure(page.GetRenderContext().GetLayoutOptions());

				BoxPlacement context_StyleMatcher = new BoxPlacement();

				context_StyleMatcher.Place(page, ccs);

				foreach (InlineArea item in i.getInlineItems())
				{
					if (item.IsKeepingTextObjects())
					{
						PdfShape spacerSpacer = new PdfShape(12f, null, item.area.style);
						spacerSpacer.ApplyStyle(rc, item);
						if (item.area.extent == 0)
						{
							// A zero extent is replaced with 100000 so the item is not laid out
							// with no width.
							item.area.extent = 100000;
						}
						if (item.area.lineHeight == 0 &&
							item.GetParent() != null)
						{
							item.area.lineHeight = item.GetParent().area.lineHeight;
						}
						// Positions are held in thousandths. Example: bp 12000 gives 12; an
						// ipOffset of 5000 replaces ip with 5, and a spacing.ip of 2000 then adds
						// 2, giving 7.
						float bp = item.area.position.bp * 0.001f;
						float ip = item.area.position.ip * 0.001f;
						if (item.area.ipOffset != 0)
						{
							ip = item.area.ipOffset / 1000f;
						}
						ip += item.spacing.ip * 0.001f;

						spacerSpacer.SetPosition(bp,
							ip);

						item.AddTextObject(spacerSpacer);

						InlineAreaWriter.AttachAnnotation(page, item);
					}
					// Dynamic inlines take the page sequence value whether or not they keep text
					// objects.
					if (item is IDynamicInline)
					{
						item.InheritPageSequenceValue();
					}
				}
			}
		}
	}

	private static RowGroupWriter instance = new RowGroupWriter();
}
/**
 * writes a line area's inline items out to a page.
 */
class RowWriter : DestinationWriterBase, AreaWriter
{
	private RowWriter()
	{
	}

	public static RowWriter Instance()
	{
		return instance;
	}

	public void write(Page page, Object obj)
	{
		LineArea area = obj as LineArea;
		if (obj == null) return;

		// A line writes only its inline items, with no attributes or properties of its own.
		WriterRegistry.WriteChildren(page, area.getInlineItems());
	}

	private static RowWriter instance = new RowWriter();
}

class NamedResourceCollection : IPdfDocumentObject
{

	/// <summary>
	/// Maps each name to a document object that holds its destinations array; created on first use.
	/// </summary>
	private GenericMap patterns;
	private PdfArray redSeq;
	private DocumentBase doc;

	public NamedResourceCollection(DocumentBase doc)
		: base(0)
	{
		this.doc = doc;
	}

	/// <summary>
	/// Each named object is numbered from the context and listed before this collection's own
	/// entry, so the collection is always added last.
	/// </summary>
	public void CollectEntries(RenderContext cxt, ObjectList page)
	{
		if (patterns != null)
		{
			foreach (System.Collections.DictionaryEntry entry in patterns)
			{
				String tag_name = (String)entry.Key;
				IPdfIndirectObject redPattern = (IPdfIndirectObject)entry.Value;
				redPattern.SetObjectNumber(cxt.NextObjectNumber());
				page.Add(new RenderedObjectEntry(cxt, redPattern));
			}
		}

		page.Add(new RenderedObjectEntry(cxt, this));
	}

	public void AddNamedEntry(String key, PdfArray seq)
	{
		if (patterns == null)
		{
			patterns = new GenericMap();
		}
		IPdfDocumentObject obj = new IPdfDocumentObject();
		obj.addEntry(PdfNames.Destinations, seq);
		// A repeated key replaces the earlier object.
		patterns[key] = obj;
	}

	public override void writeAsPDF(RenderContext rc)
	{
		if (patterns != null)
		{
			if (redSeq == null)
			{
				redSeq = new PdfArray();
			}

			// The Names array alternates a destination for each name with a stream resource for
			// its object.
			addEntry(PdfNames.Names, redSeq);

			// Keys are written in ordinal order. Example: "b" and "A" are written as "A" and then
			// "b", because 'A' (65) sorts before 'b' (98).
			foreach (System.Collections.DictionaryEntry entry in new System.Collections.SortedList(patterns, System.StringComparer.Ordinal))
			{
				String tag_name = (String)entry.Key;
				IPdfDocumentObject tag = (IPdfDocumentObject)entry.Value;
				redSeq.Add(PdfDestination.Create(tag_name, doc, this));
				redSeq.Add(new StreamResource(tag));
			}
		}
		base.writeAsPDF(rc);
	}
}
