/// <summary>
/// Holds the five XSL-FO region names and the two separator names as string constants; the private
/// constructor stops the class from being instantiated.
/// </summary>
class RegionNames {
    private RegionNames(){}
    public static readonly System.String RegionBody = "xsl-region-body";
    public static readonly System.String RegionBefore = "xsl-region-before";
    public static readonly System.String RegionAfter = "xsl-region-after";
    public static readonly System.String RegionStart = "xsl-region-start";
    public static readonly System.String RegionEnd = "xsl-region-end";
    public static readonly System.String BeforeFloatSeparator = "xsl-before-float-separator";
    public static readonly System.String FootnoteSeparator = "xsl-footnote-separator";
}
