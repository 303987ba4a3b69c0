/// <summary>
/// Base for PDF stream objects whose dictionary entries a subclass fills in just before writing.
/// writeAsPDF calls the abstract addEntries first. The helpers below, which add the Decode, Bounds
/// and Length entries and write the stream bytes, are meant to be called from addEntries. Only
/// after that does the base dictionary write itself.
/// </summary>
internal abstract class PdfFilteredStreamBase : PdfStreamDictionary
{
    protected ObjectList decodeArray;
    protected ObjectList boundsArray;
    protected System.Text.StringBuilder contentBuilder;
    protected abstract void addEntries(RenderContext rc);
    static PdfFilteredStreamBase()
    {
        // Fills the shared default Decode pair, 0 then 1, which WriteDecodeEntry uses when
        // decodeArray is null.
        DefaultDecode[0] = 0f;
        DefaultDecode[1] = 1f;
    }
    public PdfFilteredStreamBase()
    {
        return;
    }
    public override void writeAsPDF(RenderContext rc)
    {
        // Entries must exist before the base writes the dictionary, or they would be missing from
        // the output.
        addEntries(rc);
        base.writeAsPDF(rc);
        return;
    }
    /**
        * Adds the decode entry to the dictionary; the default values are used
        * when no array has been set.
        */
    protected void WriteDecodeEntry()
    {
        if (this.decodeArray != null)
        {
            this.AddArrayEntry(PdfNames.Decode, this.decodeArray);
        }
        else
        {
            this.AddArrayEntry(PdfNames.Decode, DefaultDecode);
        }
        return;
    }
    /**
    * Adds the optional bounds entry.
    */
    protected void WriteBoundsEntry()
    {
        if (this.boundsArray != null)
        {
            this.AddArrayEntry(PdfNames.Bounds, this.boundsArray);
        }
        return;
    }
    /**
    * Adds the length entry and writes the stream content.
    */
    protected void WriteStreamData(RenderContext context)
    {
        // A null builder gives Length 0 and writes no stream section at all.
        if (this.contentBuilder == null)
        {
            this.addEntry(PdfNames.Length, new PdfNumber(0));
        }
        else
        {
            // Length is the byte count after conversion, not the character count, and it is added
            // before the stream is written.
            System.Byte[] content = Formats.ToBytes(this.contentBuilder);
            this.addEntry(PdfNames.Length, new PdfNumber(content.Length));
            context.BeginStream();
            context.WriteStream(this, content);
            context.EndStream();
        }
        return;
    }
}
