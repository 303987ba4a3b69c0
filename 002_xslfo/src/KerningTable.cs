using System;
using torbera.exceptions;

internal class KerningTable
{
    public int Version;
    public int CoverageFormat;
    public int Length;
    public int Reserved;
    public int[] KerningValues;
    /// <summary>
    /// Only formats 0 and 2 are returned; any other high byte throws.
    /// </summary>
    public int GetFormat()
    {
        int format = CoverageFormat >> 8;//high byte of the coverage holds the format of the sub table
        switch (format)
        {
            case (0)://this is universal and preferred
            case (2):
                return format;
        }
        throw new TORBERAException("font kerning table format must be 0 or 2");
    }
    public void AllocateKerningValues(int pairCount)
    {
        // Three ints per kerning pair, so 10 pairs allocate 30 entries.
        KerningValues = new int[pairCount * 3];
    }
}
