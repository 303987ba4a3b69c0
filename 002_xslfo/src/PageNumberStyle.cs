/// <summary>
/// Holds a style name with four integer codes, which the constructor sets in a different order from
/// the field declarations.
/// </summary>
internal class PageNumberStyle
{
    public PageNumberStyle(string astring, int astd, int aroman, int aansi, int apdf)
    {
        this.Name = astring;
        this.Roman = aroman;
        this.Ansi = aansi;
        this.Standard = astd;
        this.Pdf = apdf;
    }

    public string Name;
    public int Roman;
    public int Ansi;
    public int Standard;
    public int Pdf;
}
