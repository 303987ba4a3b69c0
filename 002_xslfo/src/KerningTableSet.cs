/// <summary>
/// Plain holder; TableCount and the KerningTables length are set independently.
/// </summary>
internal class KerningTableSet
{
    public int TableCount;
    public KerningTable[] KerningTables;
}
