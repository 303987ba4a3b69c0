/*
 * Holds one run of laid-out characters as a list of per-character _1210 records and measures,
 * splits, stretches and styles them. calculateWidth fills each record's width, kerning and spacing
 * from the font and properties, then recalculateWidth sums the records into area.ao, the width the
 * line layout reads. The expand, shorten and ShouldKeepTogether methods change record fields or
 * area.ao directly, so some need a recalculateWidth call after them and some don't.
 * shrinkAndReturnOverflow splits the run at a width limit into the kept head and a new copy
 * holding the rest. Several property lookups are cached in fields on first use, so a cached answer
 * stays after the properties change.
 */
using System;


internal class InlineArea : DynamicContentNode, ICloneable, IBorderedArea, IPositionable, IAreaSource
{
    /// <summary>
    /// Set by SetSuppressBorderPadding and read back by ComputeRegionBefore.
    /// </summary>
    private bool suppressBorderPadding = false;
    /// <summary>
    /// Cache for boolean property 119 used by ComputeRegionAfter: 0 means not read yet, 1 true, -1
    /// false.
    /// </summary>
    private int booleanPropertyState = 0;
    /// <summary>
    /// Cache for property 115 used by IsPreserveSpace, with the same 0, 1 and -1 meaning as the
    /// field above.
    /// </summary>
    private int preserveSpaceState = 0;

    public _734 spacing = default(_734);

    /// <summary>
    /// Filled by GetUrl on first call; if both properties give null it stays null and is looked up
    /// again on every call.
    /// </summary>
    private string url = null;

    /// <summary>
    /// Set by SetFirstInPage; while false AddTextObject drops every shape and
    /// WriteDestinationIfNeeded attaches nothing.
    /// </summary>
    private bool keepTextObjects = false;
    /// <summary>
    /// Returned by IsHidden and set to true by AttachAnnotation, so an inline is attached to an
    /// annotation at most once.
    /// </summary>
    private bool lastInPage = false;

    private FontInfo font = null;

    protected ObjectList textObjects = null;

    /// <summary>
    /// Passed to getWidthOf and used to scale kerning in calculateWidth; the text writer multiplies
    /// it by 1000 for its decoration sizes.
    /// </summary>
    private float fontSize;
    /// <summary>
    /// One record per character, in logical order until ReverseChars is called; every width
    /// calculation in this class reads it.
    /// </summary>
    private ObjectList charInfos = new ObjectList();

    public InlineArea(float fs, PageLayout page) : base()
    {
        fontSize = fs;
    }

    public virtual HeightSource getHeightSource()
    {
        return 0;
    }

    public void SetFont(FontInfo value)
    {
        font = value;
    }

    public bool IsHidden()
    {
        return lastInPage;
    }

    public void SetLastInPage(bool value)
    {
        lastInPage = value;
    }

    public FontInfo GetFont()
    {
        return font;
    }

    public override void dumpPosition()
    {
        char[] chars = GetCharArray();
        string content = new string(chars, 0, chars.Length);
        if (content.IndexOf("&") >= 0)
        {
            content.Replace("&", ".");
        }
        _ = keepTextObjects;
    }

    /// <summary>
    /// Only the character is set here; the width fields are filled later by calculateWidth.
    /// </summary>
    public void AddChar(char value)
    {
        _1210 info = new _1210();
        info.cye = value;

        if (charInfos != null)
        {
            charInfos._1(info);
        }
    }

    public void PrependChar(char value)
    {
        _1210 info = new _1210();
        info.cye = value;

        if (charInfos != null)
        {
            charInfos._2(info);
        }
    }

    public void AddCharInfo(_1210 info)
    {
        if (charInfos != null)
        {
            charInfos._1(info);
        }
    }

    /// <summary>
    /// Resets area.ao and adds each record's _1() to it; for records of 500 and 600 the width
    /// becomes 1100. No other area field changes.
    /// </summary>
    public virtual int recalculateWidth()
    {
        area.ao = 0;
        if (charInfos != null)
        {
            foreach (_1210 info in charInfos)
            {
                area.ao += info._1();
            }
        }
        return area.ao;
    }

    /// <summary>
    /// Resolves property 66 against this inline and stores the result as area.aq.
    /// </summary>
    public virtual int recalculateBlockProgressionDimension()
    {
        area.aq = @get(66).getMps(this);
        return area.aq;
    }

    protected virtual bool getKeepTextObjects()
    {
        return keepTextObjects;
    }

    public virtual bool isEmpty()
    {
        return charInfos == null || charInfos.dmj() == 0;
    }

    /// <summary>
    /// The float increase is truncated toward zero before it is added; for example, 2.9 adds 2 to
    /// each character that is not white space.
    /// </summary>
    public virtual void expandNonSpacesBy(float increase)
    {
        if (charInfos != null)
        {
            foreach (_1210 info in charInfos)
            {
                if (!info.eav())
                {
                    info._5 += (int)(increase);
                }
            }
        }
    }

    /// <summary>
    /// Adds the increase to the record returned by charInfos._1() and recomputes area.ao from all
    /// records; returns the increase, or 0 when there are no records and nothing changed.
    /// </summary>
    public virtual int expandFirstCharBy(int increase)
    {
        if (charInfos != null && charInfos.dmj() > 0)
        {
            _1210 first = (_1210)charInfos._1();
            first._5 += increase;

            recalculateWidth();

            return increase;
        }
        else
        {
            return 0;
        }
    }

    public virtual void updateDynamicContent(RenderContext rc)
    {
    }

    public virtual void calculateWidth(RenderContext rc, InlineArea previousOnLine)
    {
        // With no records this just sets area.ao to 0 through recalculateWidth.
        if (charInfos == null || charInfos.dmj() == 0)
        {
            recalculateWidth();
            return;
        }

        // Kerning is skipped for the whole run when the user agent disables it, leaving each
        // record's cyg as it was.
        bool useKerning = !(xslfo.UserAgent.DisableKerning);
        FontInfo activeFont = GetFont();
        // Without a font set on the inline the render context's font lookup is used.
        if (activeFont == null && rc != null)
        {
            activeFont = rc.dtw().getFont(this);
        }

        xslfo.properties.Property spacingProperty = @get(122);
        bool applySpacing = false;
        int spacingValue = 0;
        // Letter spacing (property 122) is applied only when its component 283 resolves to a
        // non-zero length.
        if (!spacingProperty.isNormal())
        {
            spacingValue = spacingProperty.@get(283).getMps(this);

            if (spacingValue != 0)
            {
                applySpacing = true;
            }
        }

        // word-spacing (130) widens the spaces in the same way
        xslfo.properties.Property wordSpacingProperty = @get(130);
        int wordSpacingValue = 0;
        if (!wordSpacingProperty.isNormal())
        {
            wordSpacingValue = wordSpacingProperty.@get(283).getMps(this);
        }

        xslfo.properties.Property stretch = @get(67);
        bool applyStretch = false;
        float stretchFactor = 1.0f;
        if (!stretch.isAuto() && !stretch.isNormal())
        {
            string specified = stretch.getSpecified();
            if ("semi-condensed".Equals(specified))
            {
                stretchFactor = 0.85f;
            }
        }
        // The previous record of this inline, so kerning pairs are formed within the run.
        _1210 previous = null;
        foreach (_1210 info in charInfos)
        {
            int width = activeFont.getWidthOf(info.cye, fontSize);
            // A glyph of zero width is measured as a space instead.
            if (width == 0)
            {
                width = activeFont.getWidthOf(' ', fontSize);
            }
            info.cyf = width;

            if (useKerning)
            {
                float kerning = 0;
                // The first record kerns only against a space, and only when the inline before it
                // on the line is a BreakBox; otherwise it gets no kerning.
                if (previous == null)
                {
                    if (previousOnLine != null && previousOnLine is BreakBox)
                    {
                        kerning = activeFont.getKerningX(' ', info.cye);
                    }
                }
                else
                {
                    kerning = activeFont.getKerningX(previous.cye, info.cye);
                }
                // The kerning value is scaled by the font size and truncated toward zero; for
                // example -0.05 at size 12 gives -0.6, stored as 0.
                info.cyg = (int)(kerning * fontSize);
            }

            if (applySpacing)
            {
                info._3 = spacingValue;
            }
            // A white-space record gets word spacing on top of letter spacing; with letter spacing
            // 100 and word spacing 200 a space gets 300 and a letter 100.
            if (wordSpacingValue != 0 && info.eav())
            {
                info._3 = (applySpacing ? spacingValue : 0) + wordSpacingValue;
            }
            if (applyStretch)
            {
                info.cyl = stretchFactor;
            }
            previous = info;
        }
        // Sums the new record widths into area.ao.
        recalculateWidth();
    }

    public void ClearChars()
    {
        if (charInfos != null)
        {
            charInfos.Clear();
        }
    }

    public override string ToString()
    {
        char[] chars = GetCharArray();
        return new string(chars, 0, chars.Length);
    }

    /// <summary>
    /// Only the first record is tested against the space left, and an inline flagged as dynamic
    /// never fits; an empty one returns false.
    /// </summary>
    public virtual bool willAnyContentFitIn(int mps)
    {
        if (charInfos == null || charInfos.dmj() < 1)
        {
            return false;
        }

        if (getHasDynamicContent())
        {
            return false;
        }

        _1210 first = (_1210)charInfos._1();
        int width = first._1();
        if (width <= mps)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The clone's copied records are replaced by an empty list, and the copy gets its own area
    /// from AreaCopier rather than the clone's.
    /// </summary>
    public InlineArea CreateEmptyCopy()
    {
        InlineArea copy = (InlineArea)Clone();
        copy.charInfos = new ObjectList();

        copy.area = AreaCopier._1(area);
        return copy;
    }

    /// <summary>
    /// Records are kept while the room left stays strictly above zero; once one fails, every later
    /// record goes to the overflow copy even if it would fit. With mps 1000 and widths 400, 500 and
    /// 200 the first two are kept (room 100) and 200 overflows; with 500 and 500 the second
    /// overflows since 0 is not above 0.
    /// </summary>
    public virtual InlineArea shrinkAndReturnOverflow(RenderContext rc, int mps, bool forced)
    {
        InlineArea overflow = CreateEmptyCopy();

        int remaining = mps;
        short kept = 0;
        bool fitting = true;

        if (charInfos != null)
        {
            foreach (_1210 info in charInfos)
            {
                int width = info._1();

                if (fitting && remaining - width > 0)
                {
                    remaining -= width;
                    kept++;
                }
                else
                {
                    fitting = false;
                    overflow.AddCharInfo(new _1210(info));
                }
            }

            // dmh receives the count of leading records that fit.
            charInfos.dmh(kept);
        }
        overflow.recalculateWidth();
        // The width is remeasured with no previous inline, so the first record gets no kerning
        // against a preceding break.
        calculateWidth(rc, null);

        return overflow;
    }

    /// <summary>
    /// A null string adds nothing; each character becomes its own record.
    /// </summary>
    public void AddText(string value)
    {
        if (value == null)
        {
            return;
        }

        for (int i = 0; i < value.Length; i++)
        {
            this.AddChar(value[i]);
        }
    }

    public void GetPageAncestor()
    {
        if (charInfos != null)
        {
            charInfos._4();
        }
    }

    /// <summary>
    /// Adds the amount to every record except the first and the same total to area.ao; with four
    /// records and 50 the return and width increase are 150.
    /// </summary>
    public int ShouldKeepTogether(int amount)
    {
        if (charInfos == null || charInfos.dmj() < 1)
        {
            return 0;
        }

        int total = 0;
        bool isFirst = true;

        foreach (_1210 info in charInfos)
        {
            if (isFirst)
            {
                isFirst = false;
            }
            else
            {
                info._5 += amount;
                total += amount;
            }
        }

        area.ao += total;
        return total;
    }

    /// <summary>
    /// Adds the amount to every record and returns the total (200 for four records and 50), but
    /// leaves area.ao unchanged.
    /// </summary>
    public int ExpandAllBy(int amount)
    {
        if (charInfos == null || charInfos.dmj() < 1)
        {
            return 0;
        }

        int total = 0;

        foreach (_1210 info in charInfos)
        {
            info._5 += amount;
            total += amount;
        }

        return total;
    }

    /// <summary>
    /// True when every record is white space, and also when there are no records.
    /// </summary>
    public virtual bool isWhiteSpace()
    {
        if (charInfos != null && charInfos.dmj() > 0)
        {
            foreach (_1210 info in charInfos)
            {
                if (!(info.eav()))
                {
                    return false;
                }
            }
        }
        return true;
    }

    public virtual bool mustBeRendered()
    {
        return false;
    }

    public virtual bool isLineBreak()
    {
        return false;
    }

    public float GetFontSize()
    {
        return fontSize;
    }

    /// <summary>
    /// True only for exactly one record holding a period.
    /// </summary>
    public bool IsSingleDotChar()
    {
        if (charInfos == null || charInfos.dmj() != 1)
        {
            return false;
        }
        _1210 first = (_1210)charInfos._1();
        if (first.cye == '.')
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Shapes are stored only while keepTextObjects is set; the list is created on first use.
    /// </summary>
    public void AddTextObject(IDrawable item)
    {
        if (!getKeepTextObjects())
        {
            return;
        }

        if (textObjects == null)
        {
            textObjects = new ObjectList();
        }

        textObjects.Add(item);
    }

    public ObjectList GetTextObjects()
    {
        return textObjects;
    }

    /// <summary>
    /// Clears the collected text objects but keeps the list.
    /// </summary>
    protected void GetRegionAncestor()
    {
        if (textObjects != null)
        {
            textObjects.Clear();
        }

    }

    /// <summary>
    /// The copy gets an empty text object list if the original had one, and new records built from
    /// each of the original's, so changing the copy's records leaves the original alone.
    /// </summary>
    public override object Clone()
    {
        InlineArea copy = (InlineArea)base.Clone();
        if (textObjects != null)
        {
            copy.textObjects = new ObjectList();
        }

        copy.charInfos = new ObjectList();
        foreach (_1210 info in charInfos)
        {
            copy.charInfos._1(new _1210(info));
        }
        return copy;
    }

    /// <summary>
    /// Despite the name it sets keepTextObjects, which controls AddTextObject and annotation
    /// attachment.
    /// </summary>
    public void SetFirstInPage(bool value)
    {
        keepTextObjects = value;
    }

    public bool IsKeepingTextObjects()
    {
        return keepTextObjects;
    }

    /// <summary>
    /// Reads property 159, falls back to 161, trims the result and caches it in url.
    /// </summary>
    public string GetUrl()
    {
        if (url == null)
        {
            url = @get(159).getString();

            if (url == null)
            {
                url = @get(161).getString();
            }

            if (url != null)
            {
                url = url.Trim();
            }
        }
        return url;
    }

    /// <summary>
    /// Tests the URL against the url(...) pattern with RegexPattern._1; false when no URL is set.
    /// </summary>
    public bool InheritPageSequenceValue()
    {
        if (url == null)
        {
            GetUrl();
        }

        if (url == null)
        {
            return false;
        }

        RegexPattern pattern = new RegexPattern("(url\\((.+)\\))");
        bool matches = pattern._1(url);

        return matches;
    }


    /// <summary>
    /// Tests the URL against the http, https and ftp scheme prefixes; false when no URL is set.
    /// </summary>
    public bool ResetCachedMetrics()
    {
        if (url == null)
        {
            GetUrl();
        }

        if (url == null)
        {
            return false;
        }

        RegexPattern pattern = new RegexPattern("http://|https://|ftp://");
        bool matches = pattern._1(url);

        return matches;
    }

    /// <summary>
    /// Tries the double-quoted, single-quoted and bare url(...) forms in that order and returns
    /// group 2 of the first that matches. The bare pattern also matches quoted forms and would keep
    /// the quotes, so it must come last. No URL gives "x"; an unmatched or too short match logs a
    /// warning and gives " ".
    /// </summary>
    public string GetUnwrappedUrl()
    {
        string value = GetUrl();

        if (value == null)
        {
            return "x";
        }

        RegexPattern doubleQuoted = new RegexPattern("(url\\(\\\"(.+)\\\"\\))");
        if (doubleQuoted._1(value))
        {
            _926 match = doubleQuoted.dwc(value);
            if (match.dwb() || match._1(0) < 3)
            {
                torbera.logging.Logger.getLogger().warning(159 + " has value '" + value + "' which is not in the required format url()");
                return " ";
            }

            return match._1(0, 2);
        }


        RegexPattern singleQuoted = new RegexPattern("(url\\(\\'(.+)\\'\\))");
        if (singleQuoted._1(value))
        {
            _926 match = singleQuoted.dwc(value);
            if (match.dwb() || match._1(0) < 3)
            {
                torbera.logging.Logger.getLogger().warning(159 + " has value '" + value + "' which is not in the required format url()");
                return " ";
            }

            return match._1(0, 2);
        }

        RegexPattern unquoted = new RegexPattern("(url\\((.+)\\))");
        if (unquoted._1(value))
        {
            _926 match = unquoted.dwc(value);

            if (match.dwb() || match._1(0) < 3)
            {
                torbera.logging.Logger.getLogger().warning(159 + " has value '" + value + "' which is not in the required format url()");
                return " ";
            }

            return match._1(0, 2);
        }

        torbera.logging.Logger.getLogger().warning(159 + " has value '" + value + "' which is not in the required format url()");
        return " ";
    }

    /// <summary>
    /// Borders are drawn only when the border set has any; the background renderer runs in every
    /// case.
    /// </summary>
    public void getBorders(RenderContext rc, ContentAppender append, ObjectList imageList, bool backgroundOnly)
    {
        if (borderSet.hasAny())
        {
            BorderRenderer borders = rc._1(this, area, dk, append);
            borders._1(area, backgroundOnly);
        }

        BackgroundRenderer background = rc._1(this, area, dk, append, imageList);
        background._1(area, backgroundOnly);
    }

    public virtual bool isAWordWhichIsNotText()
    {
        return false;
    }

    /// <summary>
    /// Each stored shape is wrapped in _13 and added to the annotation, then the list is cleared so
    /// a second call adds nothing.
    /// </summary>
    public virtual void appendTextObjectsToAnnotation(_19 anno)
    {
        if (anno == null)
        {
            return;
        }

        if (textObjects != null)
        {
            foreach (IDrawable item in textObjects)
            {
                anno._1(new _13(item));
            }
            textObjects.Clear();
        }
    }

    public void SetSuppressBorderPadding(bool value)
    {
        suppressBorderPadding = value;
    }

    public bool ComputeRegionBefore()
    {
        return suppressBorderPadding;
    }

    /// <summary>
    /// The area width plus the trailing spacing value _10.
    /// </summary>
    public int GetEndOffset()
    {
        return area.ao + spacing._10;
    }

    /// <summary>
    /// Maps the keyword of property 92 to _295 and stores it in dz; any other keyword gives 0.
    /// GetVerticalAlign returns only what the last call here stored.
    /// </summary>
    public _295 ComputeVerticalAlign()
    {
        string specified = @get(92).getSpecified();
        dz = 0;
        if ("before-edge".Equals(specified))
        {
            dz = _295.BeforeEdge;
        }
        else if ("text-before-edge".Equals(specified))
        {
            dz = _295.TextBeforeEdge;
        }
        else if ("after-edge".Equals(specified))
        {
            dz = _295.AfterEdge;
        }
        else if ("text-after-edge".Equals(specified))
        {
            dz = _295.TextAfterEdge;
        }
        else if ("middle".Equals(specified))
        {
            dz = _295.Middle;
        }

        return dz;
    }

    public _295 GetVerticalAlign()
    {
        return dz;
    }

    public virtual bool shouldCreateTextObject()
    {
        return true;
    }

    /// <summary>
    /// Subtracts the amount from field _4 of the record charInfos._1() returns and from area.ao
    /// together, so no recalculateWidth is needed.
    /// </summary>
    public void ShortenLastChar(int amount)
    {
        if (charInfos != null && charInfos.dmj() > 0)
        {
            _1210 info = (_1210)charInfos._1();
            info._4 -= amount;
            area.ao -= amount;
        }
    }

    public int GetCharCount()
    {
        if (charInfos == null)
        {
            return 0;
        }

        return charInfos.dmj();
    }


    public char[] GetCharArray()
    {
        if (charInfos == null)
        {
            return new char[0];
        }

        int count = charInfos.dmj();
        char[] chars = new char[count];

        int index = 0;
        foreach (_1210 info in charInfos)
        {
            chars[index++] = info.cye;
        }
        return chars;
    }

    public ObjectList GetCharInfos()
    {
        return charInfos;
    }


    /// <summary>
    /// Reads boolean property 119 once and caches the answer in booleanPropertyState.
    /// </summary>
    public bool ComputeRegionAfter()
    {
        if (booleanPropertyState == 0)
        {
            if (@get(119).getBool())
            {
                booleanPropertyState = 1;
            }
            else
            {
                booleanPropertyState = -1;
            }
        }
        return booleanPropertyState == 1;
    }

    /// <summary>
    /// True only when property 115 is "preserve"; the answer is cached after the first call.
    /// </summary>
    public bool IsPreserveSpace()
    {
        if (preserveSpaceState == 0)
        {
            string specified = @get(115).getSpecified();
            if ("preserve".Equals(specified))
            {
                preserveSpaceState = 1;
            }
            else
            {
                preserveSpaceState = -1;
            }
        }
        return preserveSpaceState == 1;
    }


    public virtual AreaWriter getWriter()
    {
        return WriterRegistry.cai;
    }

    public virtual int getImpliedIPD()
    {
        return 0;
    }

    public void accept(AreaVisitor visitor)
    {
        visitor.visit(this);
    }

	/// <summary>the vertical alignment set by ComputeVerticalAlign</summary>
	private _295 dz;

	/// <summary>
	/// Reverses the order of the characters (a right-to-left word in visual order).
	/// </summary>
	public void ReverseChars()
	{
		// Lists of zero or one record are left as they are.
		if (charInfos != null && charInfos.Count > 1)
		{
			charInfos.Reverse();
		}
	}

	/// <summary>
	/// The inter-word spaces this inline offers for justification. A leader sets it to 0.
	/// </summary>
	protected int spaceCount;
}
