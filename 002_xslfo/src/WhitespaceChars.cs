/// <summary>
/// Static readonly constants for tab, newline, carriage return, space and the Unicode line
/// separator U+2028.
/// </summary>
internal class WhitespaceChars
{
    public static readonly char TabChar = '\t';
    public static readonly char NewLineChar = '\n';
    public static readonly char CarriageReturnChar = '\r';
    public static readonly char SpaceChar = ' ';
    public static readonly char LineSeparatorChar = '\u2028';//line.separator

    public WhitespaceChars()
    {

    }
}
