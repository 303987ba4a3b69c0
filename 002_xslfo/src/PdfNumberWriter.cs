using System;

/// <summary>
/// Writes numbers in PDF syntax: integers as they are, reals in fixed notation with at most the
/// given number of decimals (4 by default) and no trailing zeros.
/// </summary>
internal static partial class PdfNumberWriter
{
    public const int DefaultDecimals = 4;

    public static void WriteNumber(RenderContext rc, int value)
    {
        rc._1(Convert.ToString(value, Formats.InvariantCulture));
    }

    public static void WriteNumber(RenderContext rc, float value)
    {
        rc._1(Format(value, DefaultDecimals));
    }

    public static void WriteNumber(RenderContext rc, float value, int decimals)
    {
        rc._1(Format(value, decimals));
    }

    public static void WriteFloat(RenderContext rc, float value)
    {
        rc._1(Format(value, DefaultDecimals));
    }

    /// <summary>
    /// The number as PDF writes it, e.g. 1.5, -0.25, 12.
    /// </summary>
    public static string Format(double value, int decimals)
    {
        if (double.IsNaN(value) || double.IsInfinity(value))
        {
            value = 0;
        }
        if (decimals < 0)
        {
            decimals = 0;
        }
        double rounded = Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        string s = rounded.ToString("F" + decimals, Formats.InvariantCulture);
        if (s.IndexOf('.') >= 0)
        {
            s = s.TrimEnd('0').TrimEnd('.');
        }
        if (s == "-0" || s.Length == 0)
        {
            s = "0";
        }
        return s;
    }
}

/// <summary>
/// The number writer under its short name.
/// </summary>
internal static partial class _871
{
    public static void _2(RenderContext rc, float value)
    {
        PdfNumberWriter.WriteFloat(rc, value);
    }

    public static void _2(RenderContext rc, float value, int decimals)
    {
        PdfNumberWriter.WriteNumber(rc, value, decimals);
    }
}
