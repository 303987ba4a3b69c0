/*
 * Writes one inline area to a page. write registers its named destination and link reference
 * first, then draws background and border, then builds a text shape from the character records,
 * stores it on the inline and draws underline, overline and line-through. Last, an inline that
 * keeps its text objects and isn't yet attached is added to an annotation, which takes over the
 * stored shapes; so the shapes an annotation receives depend on this order of steps.
 */
using System;
internal class InlineAreaWriter : DestinationWriterBase, AreaWriter
{
    /// <summary>
    /// SetLastInPage(true) marks the inline so WriteDestinationIfNeeded won't attach it again. A
    /// named area is used when property 161 is specified and a region otherwise, both named by
    /// property 261.
    /// </summary>
    public static void AttachAnnotation(Page page, InlineArea inline)
    {
        if (inline == null)
        {
            return;
        }
        inline.SetLastInPage(true);


        _19 annotation = null;
        if (inline.HasSpecifiedProperty(161))
        {
            string name = inline.@get(261).getString();
            annotation = page.dte().GetOrCreateNamedArea(name);
        }
        else
        {
            string name = inline.@get(261).getString();
            annotation = page.dte().GetOrCreateRegion(name);
        }


        annotation._1(inline);
        inline.appendTextObjectsToAnnotation(annotation);
    }

    /// <summary>
    /// Container boxes write their own properties first. Nothing more is drawn unless the inline
    /// has a border or dk.cul exists and cul.diq() is false.
    /// </summary>
    protected void WriteDecorations(Page page, InlineArea inline)
    {
        if (inline is ContainerBox)
        {
            PropertyWriter._1(page, inline, false);
        }

        // a word of an inline with a border gets its border too (spaces only the background)
        bool bordered = !(inline is BreakBox) && inline.GetBorderSet() != null && inline.GetBorderSet().hasAny();
        if (!bordered && (inline.dk.cul == null || inline.dk.cul.diq()))
        {
            return;
        }

        // A clone is drawn so the borrowed height and added spacing don't change the laid-out
        // inline; a zero height is taken from the parent's area.
        InlineArea copy = (InlineArea)inline.Clone();

        if (copy.area.aq == 0)
        {
            FlowObject2 parent = inline.GetParent();
            if (parent != null)
            {
                copy.area.aq = parent.area.aq;
            }
        }

        copy.area.ao += inline.spacing._6;

        copy.area.ao += inline.spacing._2;

        PropertyWriter._1(page, copy, !bordered);
    }

    public virtual void write(Page page, object obj)
    {
        if (obj == null)
        {
            return;
        }
        InlineArea inline = (InlineArea)obj;

        base.WriteAttributes(page, inline);

        WriteDecorations(page, inline);


        //
        // Text Data
        //
        if (inline.shouldCreateTextObject())
        {
            PdfShape shape = CreateTextObject(page.dtc(), inline);

            // The shape goes onto the page only when shape.dyp() is false, but it is always stored
            // on the inline.
            if (!(shape.dyp()))
            {
                page._1(shape);
            }
            inline.AddTextObject(shape);
            WriteTextDecorations(page, inline);
        }

        WriteDestinationIfNeeded(page, inline);
    }

    /// <summary>
    /// underline, overline and line-through (properties 124 to 126): a rule of a twentieth of the
    /// font size in the text colour, below the baseline, at the ascender and through the middle of
    /// the lower-case letters.
    /// </summary>
    protected void WriteTextDecorations(Page page, InlineArea inline)
    {
        if (inline.spacing.bno || inline.area.ao <= 0)
        {
            return;
        }
        // For size 12, em is 12000 and thickness 600; the underline is at baseline minus 1800,
        // line-through at baseline plus 3300, and without a font the overline sits 9000 above the
        // baseline.
        int em = (int)(inline.GetFontSize() * 1000f);
        int thickness = Math.Max(em / 20, 1);
        ColorValue color = inline.@get(131).getColor(inline);
        int baseline = inline.area._8;
        FontInfo font = inline.GetFont();
        int ascent = font == null ? em * 3 / 4 : (int)(font.getAscender() * inline.GetFontSize());
        if ("underline".Equals(inline.@get(124).getSpecified()))
        {
            page.AddDrawable(new BorderRenderer.FilledRect(inline.area._5, baseline - em / 10 - thickness, inline.area.ao, thickness, color));
        }
        if ("overline".Equals(inline.@get(125).getSpecified()))
        {
            page.AddDrawable(new BorderRenderer.FilledRect(inline.area._5, baseline + ascent, inline.area.ao, thickness, color));
        }
        if ("line-through".Equals(inline.@get(126).getSpecified()))
        {
            page.AddDrawable(new BorderRenderer.FilledRect(inline.area._5, baseline + em * 3 / 10 - thickness / 2, inline.area.ao, thickness, color));
        }
    }

    protected void WriteDestinationIfNeeded(Page page, InlineArea inline)
    {
        if (inline.IsKeepingTextObjects() && !inline.IsHidden())
        {
            AttachAnnotation(page, inline);
        }
    }

    /// <summary>
    /// The font falls back to the context's lookup, and the context is cast to PdfPageWriter to get
    /// the PDF font resource. A spacing.bno inline is placed at area _7 and _6, others at _5 and
    /// the baseline _8.
    /// </summary>
    public PdfShape CreateTextObject(RenderContext context, InlineArea inline)
    {
        int shapeType = inline.area._4();

        PdfShape shape = new PdfShape(inline.GetFontSize(), inline.GetFont(), shapeType);
        FontInfo font = inline.GetFont();
        if (font == null)
        {
            font = context.dtw().getFont(inline);
        }
        PdfPageWriter writer = (PdfPageWriter)(object)context;
        PdfObjectBase resource = writer._1(font);
        if (resource != null && resource is PdfFont)
        {
            shape._1((PdfFont)resource);
        }

        if (inline.spacing.bno)
        {
            shape._1(inline.area._7, inline.area._6);
        }
        else
        {
            shape._1(inline.area._5, inline.area._8);
        }

        shape._1(context, inline.area.ao, inline.GetCharInfos(), inline.dk.cuh, inline);

        return shape;
    }
}
