using System;
using torbera.logging;

internal partial class PdfArray : IPdfEntry
{
    private torbera.collections.GenericList entries = new torbera.collections.GenericList();

    public override void writeAsPDF(RenderContext rc)
    {
        // An empty list writes nothing, not even rc._8 and rc._9.
        if (entries.Count == 0)
        {
            return;
        }
        rc._9();
        for (int i = 0; i < entries.Count; i++)
        {
            if (entries[i] is IPdfElement)
            {
                ((IPdfElement) entries[i]).writeAsPDF(rc);
                // The separator depends on the index, not on what follows. A non-IPdfElement last
                // entry leaves a trailing separator.
                if (i + 1 < entries.Count)
                {
                    rc._2();
                }
            }
        }
        rc._10();
    }

    public void Add(IPdfElement entry)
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
