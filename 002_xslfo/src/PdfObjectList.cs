using System;
using torbera.logging;

internal class PdfObjectList : PdfElement
{
    private torbera.collections.GenericList entries = new torbera.collections.GenericList();

    public override void writeAsPDF(RenderContext rc)
    {
        // An empty list writes nothing, not even rc._8 and rc._9.
        if (entries.Count == 0)
        {
            return;
        }
        rc._8();
        for (int i = 0; i < entries.Count; i++)
        {
            if (entries[i] is IPdfObject)
            {
                ((IPdfObject) entries[i]).writeAsPDF(rc);
                // The separator depends on the index, not on what follows. A non-IPdfObject last
                // entry leaves a trailing separator.
                if (i + 1 < entries.Count)
                {
                    rc.djh();
                }
            }
        }
        rc._9();
    }

    public void Add(IPdfObject entry)
    {
        entries.Add(entry);
    }

    /// <summary>
    /// Returns true if the list has no entries
    /// </summary>
    public bool IsEmpty()
    {
        return entries.Count == 0;
    }

    /// <summary> Determines the length (number of entries in the array).
    /// 
    /// </summary>
    /// <returns> array length
    /// </returns>
    public int Count()
    {
        // An empty or null list counts as 0.
        if (entries == null)
        {
            return 0;
        }
        return entries.Count;
    }
}
