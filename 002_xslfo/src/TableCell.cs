/// <summary>
/// Models a table cell as a reference area. It packs five flags into one byte, reads its row and
/// column spans from properties on first use and caches them, and derives the last row it covers
/// from rowIndex and the row span. ExpandDimension and recalcOwnBPDAfterLockCheck grow its area to
/// fit a row, and getBorders draws borders either once or once per covered row.
/// </summary>
internal class TableCell : ReferenceAreaBlock, System.ICloneable, IBlockArea, IPositionable {
    /// <summary>
    /// The setters write bit 1 for SetSuppressBorderPadding, 2 for SetLastInPage, 4 for
    /// SetFirstInPage, 8 for SetLaidOut and 16 for SetSuppressBackground. IsPlacedInFlow reads bit
    /// 4, GetPageAncestor bit 2 and GetRegionAncestor bit 1.
    /// </summary>
    private byte flags;

    /// <summary>
    /// 0 means not yet read; GetRowSpan fills it from property 207 and raises it to at least 1.
    /// </summary>
    private short rowSpan;

    private short columnSpan;

    private short rowIndex;

    private int bpdAdjustment;

    public override object Clone()
    {
        TableCell tgb = (TableCell)base.Clone();
        return tgb;
    }

    /// <summary>
    /// Copies the flags, spans and rowIndex but not bpdAdjustment or the border set; null does
    /// nothing.
    /// </summary>
    public void CopyStateFrom(TableCell c)
    {
        if (c == null)
        {
            return;
        }
        this.flags = c.flags;
        this.rowSpan = c.rowSpan;
        this.columnSpan = c.columnSpan;
        this.rowIndex = c.rowIndex;
    }

    public bool IsPlacedInFlow()
    {
        return !((flags & 4) == 0);
    }

    public bool GetPageAncestor()
    {
        return !((flags & 2) == 0);
    }

    /// <summary>
    /// Clearing tests the bit before the XOR, because XOR on a clear bit would set it.
    /// </summary>
    private void SetFlag(byte bit, bool value)
    {
        if (value)
        {
            flags = (byte)(flags | bit);
        }
        else
        {
            if ((flags & bit) != 0)
            {
                flags = (byte)(flags ^ bit);
            }
        }
    }

    public bool GetRegionAncestor()
    {
        return !((flags & 1) == 0);
    }

    public void SetLastInPage(bool ends)
    {
        SetFlag((byte)2, ends);
    }

    public void SetFirstInPage(bool starts)
    {
        SetFlag((byte)4, starts);
    }

    public void SetSuppressBorderPadding(bool ends)
    {
        SetFlag((byte)1, ends);
    }

    public void SetLaidOut(bool ends)
    {
        SetFlag((byte)8, ends);
    }

    public void SetSuppressBackground(bool starts)
    {
        SetFlag((byte)16, starts);
    }

    /// <summary>
    /// Grows the cell to bpdOfRow and never shrinks it. It grows area.aq and area.an._4 when
    /// AreaUtils._1 is false for the two orientations, and area.ao and area.an._3 otherwise. With
    /// aq 80 and bpdOfRow 120 both grow by 40; with aq 150 nothing changes. A cell with a pending
    /// page break is left alone.
    /// </summary>
    public void ExpandDimension(Orientation orientationOfParent, int bpdOfRow)
    {
        if (HasPendingPageBreak())
        {
            return;
        }
        if (!AreaUtils._1(orientationOfParent, dk.cuh))
        {
            int bpd = bpdOfRow - area.aq;
            if (bpd > 0)
            {
                area.aq += bpd;
                area.an._4 += bpd;
            }
        }
        else
        {
            int ipd = bpdOfRow - area.ao;
            if (ipd > 0)
            {
                area.ao += ipd;
                area.an._3 += ipd;
            }
        }
    }

    /// <summary>
    /// A property value of 0 or below is stored as 1, so later calls never read the property again.
    /// </summary>
    public short GetRowSpan()
    {
        if (rowSpan == 0)
        {
            rowSpan = @get(207).getShort();
            rowSpan = System.Math.Max((short)1, rowSpan);
        }
        return rowSpan;
    }

    /// <summary>
    /// Unlike CopyStateFrom, this also copies bpdAdjustment and gives this cell its own clone of
    /// the source's border set.
    /// </summary>
    protected override void initialiseHead(FlowObject2 source)
    {
        base.initialiseHead(source);
        if (source is TableCell)
        {
            TableCell s = (TableCell)source;
            bpdAdjustment = s.bpdAdjustment;
            flags = s.flags;
            rowSpan = s.rowSpan;
            rowIndex = s.rowIndex;
            columnSpan = s.columnSpan;
            if (s.borderSet != null)
            {
                borderSet = (BorderSet)s.borderSet.Clone();
            }
        }
    }

    public short GetColumnSpan()
    {
        if (columnSpan == 0)
        {
            columnSpan = @get(209).getShort();
            columnSpan = System.Math.Max((short)1, columnSpan);
        }
        return columnSpan;
    }

    /// <summary>
    /// Setting 1 rather than 0 keeps GetColumnSpan from reading property 209.
    /// </summary>
    public void ResetColumnSpan()
    {
        columnSpan = 1;
    }

    public override bool isReferenceArea()
    {
        return true;
    }

    public short GetRowIndex()
    {
        return rowIndex;
    }

    /// <summary>
    /// Sets rowIndex, which GetRowIndex, InheritPageSequenceValue and ShouldKeepTogether read.
    /// </summary>
    public void HasProperty(short value)
    {
        rowIndex = value;
    }

    /// <summary>
    /// When AreaUtils._1 holds for the parent's and this cell's dk.cuh, the base recalculation and
    /// bpdAdjustment are skipped. ApplyMinimumBlockHeight runs in both cases.
    /// </summary>
    public override void recalcOwnBPDAfterLockCheck(RenderContext rc)
    {
        bool doit = true;
        FlowObject2 parent = GetParent();
        if (parent != null && AreaUtils._1(parent.dk.cuh, dk.cuh))
        {
            doit = false;
        }
        if (doit)
        {
            base.recalcOwnBPDAfterLockCheck(rc);
            area.aq += bpdAdjustment;
            area.an._4 += bpdAdjustment;
        }
        ApplyMinimumBlockHeight(rc);
    }

    public override string getBlockDescriptionForErrorMessages()
    {
        return "table-cell";
    }

    /// <summary>
    /// Returns the last row covered: row 3 with a row span of 2 gives 4.
    /// </summary>
    public short InheritPageSequenceValue()
    {
        return (short)(rowIndex + GetRowSpan() - 1);
    }

    /// <summary>
    /// True when col lies between rowIndex and the last covered row inclusive; row 3 with a span of
    /// 2 accepts 3 and 4.
    /// </summary>
    public bool ShouldKeepTogether(int col)
    {
        int cellStart = rowIndex;
        int cellEnd = InheritPageSequenceValue();
        return col >= cellStart && col <= cellEnd;
    }

    public void SetBpdAdjustment(int bpd)
    {
        bpdAdjustment = bpd;
    }

    public int GetBpdAdjustment()
    {
        return bpdAdjustment;
    }

    public override void initialiseBorderSet()
    {
        borderSet = new _125();
    }

    /// <summary>
    /// When borderSet._1() is false the border is drawn once; otherwise it is drawn once per
    /// covered row, with the first and last flagged, so rows 2 to 4 give three calls. The
    /// background is always drawn, even with no border.
    /// </summary>
    public override void getBorders(RenderContext rc, ContentAppender append, ObjectList putBackgroundImagesHere, bool backgroundOnly)
    {
        BorderRenderer bc = rc._1(this, area, dk, append);
        BackgroundRenderer tp = rc._1(this, area, dk, append, putBackgroundImagesHere);
        if (borderSet.hasAny())
        {
            if (!borderSet._1())
            {
                bc._1(area, backgroundOnly);
            }
            else
            {
                short start = GetRowIndex();
                short end = InheritPageSequenceValue();
                for (short i = start; i <= end; i++)
                {
                    bool b = (i == start);
                    bool e = (i == end);
                    bc._1(area, backgroundOnly, i, b, e);
                }
            }
        }
        tp._1(area, backgroundOnly);
    }

    public void ClearBorderState()
    {
        borderSet._1(false);
        ApplyBorderSet();
    }

    public override AreaWriter getWriter()
    {
        return ColorInheritanceWriter.Instance();
    }
}
