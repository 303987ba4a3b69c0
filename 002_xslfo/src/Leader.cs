/// <summary>
/// Lays out a leader as an inline area whose width comes from a length property, unless a smaller
/// width was set through reduceWidthTo. It turns that area into drawing content in one of four
/// ways: a single rule, a pair of thin rules, a row of dashes or dots, or a list of separate dot
/// areas. The three rule builders share the same vertical placement: lifted by the ratio given to
/// setCharHeight, optionally by half the enclosing line's height, centred on the thickness and kept
/// below the area's top. The dot builder aligns its dots to a start position and steps them at a
/// fixed pitch. That start comes from ShouldKeepTogether and ExpandAllBy, a reference ancestor or
/// the region body.
/// </summary>
internal class Leader : InlineArea, IInlineContent, ReducibleBox, IPositionable {
    private int referenceOffset;
    private int leaderStart;
    private bool hasLeaderStart;
    private int reducedWidth;
    private int firstCharExpansion;
    private float charHeightRatio;
    public Leader(float fontSize, PageLayout page)
        : base(fontSize, page) {
        spaceCount = 0;
    }

    public void ShouldKeepTogether(int value) {
        // Setting the flag makes BuildLeaderDots use this value, less referenceOffset, as the
        // alignment origin instead of looking up a reference ancestor.
        leaderStart = value;
        hasLeaderStart = true;
    }

    public void ExpandAllBy(int value) {
        // Stored only as the amount subtracted from leaderStart in BuildLeaderDots.
        referenceOffset = value;
    }

    public void setCharHeight(float fontSize, float value) {
        // A zero font size leaves the ratio unchanged (0 at first), so the rules are not lifted;
        // for example, value 8 with fontSize 10 gives 0.8.
        if (fontSize != 0.0f) {
            charHeightRatio = value / fontSize;
        }
    }

    public override HeightSource getHeightSource() {
        // Only the exact specified text "use-content" selects the content area; any other value,
        // null included, falls back to the font size.
        var str = @get(149).getSpecified();
        if ("use-content".Equals(str)) {
            return HeightSource.ContentArea;
        } else {
            return HeightSource.FontSize;
        }
    }

    public override bool isWhiteSpace() {
        return false;
    }

    public override void calculateWidth(RenderContext rc, InlineArea previousOnLine) {
        var leaderLength = (LeaderLength) @get(151);
        var mps = leaderLength.@get(283).getMps(this);
        // A reducedWidth of 0 means no reduction; a smaller reducedWidth keeps the width set by
        // reduceWidthTo. For example, with mps 50000 a reducedWidth of 30000 leaves the width at
        // 30000, while 60000 lets it become 50000.
        if (reducedWidth == 0 || reducedWidth > mps) {
            area.Width = mps;
        }
    }

    public override int recalculateWidth() {
        // Nothing is recomputed; the width stays as left by calculateWidth, reduceWidthTo or
        // expandFirstCharBy.
        return area.Width;
    }

    public override int expandFirstCharBy(int increase) {
        // The whole increase is added to the width and reported back as used; the stored amount is
        // not read elsewhere in this class.
        firstCharExpansion = increase;
        area.Width += increase;
        return increase;
    }

    public ContentAppender BuildRule() {
        // The extents must be computed first, because the area coordinates and height used below
        // come from them.
        ComputeBlockExtent();

        if (traits.NeedsInlineExtent) {
            ComputeInlineExtent();
        }
        var thickness = @get(153).getMps(this);
        var color = traits.Color;
        var start = get_ipd_bounds();
        var end = new Point();
        // Smaller Y lies higher here (the area top is Y1 minus Height), so this lifts the rule;
        // for example, height 12000 with ratio 0.8 lifts it by 9600.
        start.Y = start.Y - (int) (area.Height*charHeightRatio);
        // end.Y is only fixed later, when it is copied from start.Y after all vertical
        // adjustments.
        end.X = (start.X + area.Width);

        // With the specified value "50%", the rule moves up by half the height of the nearest
        // enclosing LineArea; without one it stays put.
        if ("50%".Equals(@get(91).getSpecified())) {
            var memberOfSameFontB = FindAncestorOfType(typeof (LineArea));
            if (memberOfSameFontB != null) {
                var lineHeight = memberOfSameFontB.area.Height;
                start.Y -= lineHeight/2;
                end.Y -= lineHeight/2;
            }
        }

        // Centres the thickness on the computed line by moving up half a thickness.
        start.Y -= thickness/2;
        end.Y = start.Y;
        // If the point half a thickness above the line is above the area top, the line is pushed
        // down by the difference. For example, with areaTop 1000, end.Y 1200 and thickness 600,
        // the point is 900, so the line moves 100 down to 1300.
        var ruleBottom = end.Y - thickness/2;
        var areaTop = (area.Y1 - area.Height);
        if ((ruleBottom < areaTop)) {
            start.Y += (areaTop - ruleBottom);
            end.Y = start.Y;
        }
        var rule = new ContentAppender();
        // A zero or negative thickness yields an empty appender and leaves the area height alone.
        if (thickness > 0) {
            area.Height = thickness;
            var line = RuleLine.Create(start, end, thickness, 100, color);
            rule.Append(line);
        }
        return rule;
    }

    public ContentAppender GetPageAncestor() {
        ComputeBlockExtent();

        if (traits.NeedsInlineExtent) {
            ComputeInlineExtent();
        }
        var thickness = @get(153).getMps(this);
        var color = traits.Color;
        var start = get_ipd_bounds();
        var end = new Point();
        start.Y = start.Y - (int) (area.Height*charHeightRatio);
        end.X = (start.X + area.Width);

        if ("50%".Equals(@get(91).getSpecified())) {
            var memberOfSameFontB = FindAncestorOfType(typeof (LineArea));
            if (memberOfSameFontB != null) {
                var lineHeight = memberOfSameFontB.area.Height;
                start.Y -= lineHeight/2;
                end.Y -= lineHeight/2;
            }
        }

        start.Y -= thickness/2;
        end.Y = start.Y;
        var ruleBottom = end.Y - thickness/2;
        var areaTop = (area.Y1 - area.Height);
        if ((ruleBottom < areaTop)) {
            start.Y += (areaTop - ruleBottom);
            end.Y = start.Y;
        }

        var rule = new ContentAppender();
        if (thickness > 0) {
            area.Height = thickness;
            // Example: with thickness 900 each line is 300 thick, and the second is drawn 600
            // higher, leaving a 300 gap between them.
            var lineThickness = thickness/3;
            var firstLine = RuleLine.Create(start, end, lineThickness, 100, color);
            rule.Append(firstLine);
            start.Y -= thickness*2/3;
            end.Y -= thickness*2/3;
            var secondLine = RuleLine.Create(start, end, lineThickness, 100, color);
            rule.Append(secondLine);
        }
        return rule;
    }

    /// <summary>
    /// In vertical spacing the start corner is X2/Y1, otherwise X1/Y2; all rule and dot builders
    /// start from this point.
    /// </summary>
    private Point get_ipd_bounds() {
        var point = new Point();
        if (spacing.IsVertical) {
            point.X = area.X2;
            point.Y = area.Y1;
        } else {
            point.X = area.X1;
            point.Y = area.Y2;
        }
        return point;
    }

    /// <summary>
    /// The returned dots are separate InlineAreas that copy this leader's position, spacing,
    /// parent, properties and font. The leader area itself is not changed apart from its extents.
    /// </summary>
    public ObjectList BuildLeaderDots(PageLayout page) {
        var dots = new ObjectList();
        ComputeBlockExtent();
        if (traits.NeedsInlineExtent) {
            ComputeInlineExtent();
        }
        var start = get_ipd_bounds();
        var end = ((start.X + area.Width));
        var position = start.X;
        var alignment = @get(148).getSpecified();
        if ("reference-area".Equals(alignment)) {
            // The start recorded by ShouldKeepTogether, shifted back by the ExpandAllBy offset,
            // takes precedence over the reference ancestor.
            if (hasLeaderStart) {
                position = (leaderStart - referenceOffset);
            } else {
                var reference = GetReferenceAncestor();
                if (reference != null) {
                    position = reference.area.an.X;
                }
            }
        } else if ("page".Equals(alignment)) {
            // Without a region body the origin stays at the leader's own start.
            var pageBody = GetRegionBody();
            if (pageBody != null) {
                position = pageBody.area.an.X;
            }
        } else if ("none".Equals(alignment)) {
            // No alignment: the dots start at the leader's own start.
            position = start.X;
        }
        var font = GetFont();
        if (font != null) {
            var lds = GetFontSize();
            // A font size of 0 falls back to 12 for measuring and building the dots.
            if (lds == 0f) {
                lds = 12;
            }
            var widthOf = font.getWidthOf(xslfo.UserAgent.LeaderDot, lds);
            // leader-pattern-width as a length: each dot takes that much room, if wider than the dot
            var patternWidth = "use-font-metrics".Equals(@get(150).getSpecified()) ? 0 : @get(150).getMps(this);
            var parent = GetParent();
            // The first dot sits one dot width after the origin, and no dot is made once the next
            // position plus a dot width would reach the end. For example, with origin 0, dot width
            // 500 and end 2000, the first dot is at 500.
            position += widthOf;
            while (position + widthOf < end) {
                var dot = new InlineArea(lds, page);
                dot.area.Shift = area.Shift;
                dot.area.X1 = dot.area.an.X = position;
                dot.area.Y1 = dot.area.an.Y = start.Y;
                dot.area.X2 = area.X2;
                dot.area.Y2 = area.Y2;
                dot.spacing = spacing;
                dot.setParent(parent);
                dot.area.Width = dot.area.an.Width = area.Width;
                dot.AdoptProperties(this);
                dot.AddChar(xslfo.UserAgent.LeaderDot);
                dot.SetFont(font);
                dot.calculateWidth(null, null);
                // Dots before the leader's start are built but not kept, while the position still
                // advances, so dots of different leaders line up on a grid counted from the shared
                // origin.
                if (position >= start.X) {
                    dots.Add(dot);
                }
                // The pitch is the larger of the scaled dot width and the pattern width; for
                // example, a pattern width of 2000 wins over any smaller scaled width.
                position += System.Math.Max((int) (dot.area.Width*xslfo.UserAgent.LeaderDotSpacing), patternWidth);
            }
        }
        return dots;
    }

    /// <summary>
    /// Dashed (or dotted) rule. Positioning matches BuildRule. Dashes are a fixed 4000 units long, separated by
    /// equal gaps, and a partial dash that would pass the end is dropped.
    /// </summary>
    public ContentAppender GetRegionAncestor() {
        ComputeBlockExtent();
        if (traits.NeedsInlineExtent) {
            ComputeInlineExtent();
        }
        var thickness = @get(153).getMps(this);
        var color = traits.Color;
        var start = get_ipd_bounds();
        var end = new Point();
        start.Y = start.Y - (int) (area.Height*charHeightRatio);
        end.X = (start.X + area.Width);

        if ("50%".Equals(@get(91).getSpecified())) {
            var memberOfSameFontB = FindAncestorOfType(typeof (LineArea));
            if (memberOfSameFontB != null) {
                var lineHeight = memberOfSameFontB.area.Height;
                start.Y -= lineHeight/2;
                end.Y -= lineHeight/2;
            }
        }

        start.Y -= thickness/2;
        end.Y = start.Y;
        var ruleBottom = end.Y - thickness/2;
        var areaTop = (area.Y1 - area.Height);
        if ((ruleBottom < areaTop)) {
            start.Y += (areaTop - ruleBottom);
            end.Y = start.Y;
        }

        var rule = new ContentAppender();
        if ((thickness > 0)) {
            // rule-style dotted: dots as long as the rule is thick, as far apart
            var dashLength = "dotted".Equals(@get(152).getSpecified()) ? thickness : 4000;
            var segmentStart = start;
            var segmentEnd = start;
            segmentEnd.X += (dashLength);
            while (true) {
                area.Height = thickness;
                // A dash is drawn only if its end does not pass end.X. For example, with 20000 to
                // cover and 4000-long dashes, the dashes run 0–4000, 8000–12000 and 16000–20000,
                // and the next one (24000–28000) stops the loop.
                if (segmentEnd.X > end.X) {
                    break;
                }
                var dash = RuleLine.Create(segmentStart, segmentEnd, thickness, 100, color);
                rule.Append(dash);
                segmentStart.X += (dashLength*2);
                segmentEnd = segmentStart;
                segmentEnd.X += (dashLength);
            }
        }
        return rule;
    }

    public override int recalculateBlockProgressionDimension() {
        // The height is taken from a sub-property of a length property and stored before it is
        // returned.
        area.Height = @get(111).@get(283).getMps(this);
        return area.Height;
    }

    public void reduceWidthTo(int mps, bool force) {
        // Both widths are set, and the value is recorded so that a later calculateWidth does not
        // widen the leader beyond it.
        area.an.Width =
            area.Width = mps;
        reducedWidth = mps;
    }

    /// <summary>
    /// Only records the value; the area width changes when calculateWidth next runs.
    /// </summary>
    public void SetReducedWidth(int mps) {
        reducedWidth = mps;
    }

    public int GetReducedWidth() {
        return reducedWidth;
    }

    public override AreaWriter getWriter() {
        // Each call returns a new writer.
        return new SimpleAreaWriter();
    }
}
