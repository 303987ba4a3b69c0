using System.Text.RegularExpressions;

/// <summary>
/// A compiled regular expression.
/// </summary>
internal partial class RegexPattern
{
    private Regex regex;

    public RegexPattern(string pattern)
    {
        regex = new Regex(pattern);
    }

    /// <summary>
    /// True when the pattern matches anywhere in the input.
    /// </summary>
    public bool Matches(string input)
    {
        if (input == null)
        {
            return false;
        }
        return regex.IsMatch(input);
    }

    public bool _1(string input)
    {
        return Matches(input);
    }

    /// <summary>
    /// All matches of the pattern in the input.
    /// </summary>
    public _926 dwc(string input)
    {
        return new _926(regex.Matches(input == null ? "" : input));
    }

    /// <summary>
    /// Splits the input at every match of the pattern.
    /// </summary>
    public static string[] _1(string input, string pattern)
    {
        if (input == null)
        {
            return null;
        }
        return Regex.Split(input, pattern);
    }
}

/// <summary>
/// Builds compiled patterns.
/// </summary>
internal partial class RegexBuilder
{
    public static RegexPattern Compile(string pattern)
    {
        return new RegexPattern(pattern);
    }

    public static RegexPattern Build(string pattern)
    {
        return new RegexPattern(pattern);
    }

    public static RegexPattern _1(string pattern)
    {
        return new RegexPattern(pattern);
    }
}

/// <summary>
/// The list of matches of a pattern in a string.
/// </summary>
internal partial class _926
{
    private MatchCollection matches;

    public _926(MatchCollection matches)
    {
        this.matches = matches;
    }

    /// <summary>
    /// True when there is no match.
    /// </summary>
    public bool dwb()
    {
        return matches.Count == 0;
    }

    /// <summary>
    /// Number of groups of match m, group 0 (the whole match) included.
    /// </summary>
    public int _1(int m)
    {
        return matches[m].Groups.Count;
    }

    /// <summary>
    /// Text of group g of match m.
    /// </summary>
    public string _1(int m, int g)
    {
        return matches[m].Groups[g].Value;
    }
}
