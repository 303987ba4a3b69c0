using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using xslfo;

/// <summary>
/// Helpers shared by the shorthand handlers: splitting a value into words, recognising lengths,
/// border styles and widths, and writing the four sides of a box.
/// </summary>
abstract partial class TokenizingShorthandHandler : ShorthandPropertyHandler
{
    private static readonly Regex lengthPattern = new Regex("^[+-]?(\\d+(\\.\\d*)?|\\.\\d+)(pt|px|cm|mm|in|pc|em|%)?$");
    private static readonly string[] borderStyles = { "none", "hidden", "dotted", "dashed", "solid", "double", "groove", "ridge", "inset", "outset" };

    /// <summary>
    /// Absolute ids per side, in the order top, right, bottom, left.
    /// </summary>
    protected static readonly short[] BorderColorIds = { 44, 53, 47, 50 };
    protected static readonly short[] BorderStyleIds = { 45, 54, 48, 51 };
    protected static readonly short[] BorderWidthIds = { 46, 55, 49, 52 };
    protected static readonly short[] PaddingIds = { 60, 63, 61, 62 };
    protected static readonly short[] MarginIds = { 80, 83, 81, 82 };

    /// <summary>
    /// Splits at whitespace that is outside brackets and quotes, so "rgb(1, 2, 3)" and
    /// "'Times New Roman'" stay whole.
    /// </summary>
    protected static string[] Split(string value)
    {
        ArrayList words = new ArrayList();
        if (value == null)
        {
            return new string[0];
        }
        StringBuilder word = new StringBuilder();
        int depth = 0;
        char quote = '\0';
        foreach (char c in value)
        {
            if (quote != '\0')
            {
                word.Append(c);
                if (c == quote)
                {
                    quote = '\0';
                }
                continue;
            }
            if (c == '\'' || c == '"')
            {
                quote = c;
            }
            else if (c == '(')
            {
                depth++;
            }
            else if (c == ')' && depth > 0)
            {
                depth--;
            }
            else if (depth == 0 && Char.IsWhiteSpace(c))
            {
                if (word.Length > 0)
                {
                    words.Add(word.ToString());
                    word.Length = 0;
                }
                continue;
            }
            word.Append(c);
        }
        if (word.Length > 0)
        {
            words.Add(word.ToString());
        }
        return (string[])words.ToArray(typeof(string));
    }

    /// <summary>
    /// A number with an optional unit or %, or an expression.
    /// </summary>
    protected static bool IsLength(string word)
    {
        return lengthPattern.IsMatch(word) || word.IndexOf('(') > 0 && !word.StartsWith("rgb") && !word.StartsWith("url");
    }

    protected static bool IsBorderStyle(string word)
    {
        return Array.IndexOf(borderStyles, word) >= 0;
    }

    protected static bool IsBorderWidth(string word)
    {
        return "thin".Equals(word) || "medium".Equals(word) || "thick".Equals(word) || IsLength(word);
    }

    /// <summary>
    /// The relative (writing-mode dependent) id that corresponds to an absolute one on this
    /// container, or 0.
    /// </summary>
    protected static short RelativeId(FlowObject2 container, short absoluteId)
    {
        string writingMode = container.get(219).getSpecified();
        short[] map = "rl-tb".Equals(writingMode) ? PropertyRegistry.SecondaryCorrespondenceIds : PropertyRegistry.PrimaryCorrespondenceIds;
        for (short id = 1; id < map.Length; id++)
        {
            if (PropertyRegistry.CorrespondingFlags[id] && map[id] == absoluteId)
            {
                return id;
            }
        }
        return 0;
    }

    /// <summary>
    /// Sets one longhand, for handlers that share their expansion through static helpers.
    /// </summary>
    public void SetLonghand(RenderContext rc, FlowObject2 container, short propertyId, string value, short level)
    {
        CreateLonghandProperty(rc, container, propertyId, value, level);
    }

    /// <summary>
    /// Sets one side: the absolute property and its relative one.
    /// </summary>
    protected void SetSide(RenderContext rc, FlowObject2 container, short absoluteId, string value, short level)
    {
        CreateLonghandProperties(rc, container, absoluteId, RelativeId(container, absoluteId), value, level);
    }

    /// <summary>
    /// Sets the four sides from one to four words, as in CSS: one word for all sides; two for
    /// top and bottom, then right and left; three for top, right and left, bottom; four for top,
    /// right, bottom, left.
    /// </summary>
    protected void SetFourSides(RenderContext rc, FlowObject2 container, short[] ids, string[] words, bool relative, short level)
    {
        if (words.Length == 0)
        {
            return;
        }
        string top = words[0];
        string right = words.Length > 1 ? words[1] : top;
        string bottom = words.Length > 2 ? words[2] : top;
        string left = words.Length > 3 ? words[3] : right;
        string[] values = { top, right, bottom, left };
        for (int i = 0; i < 4; i++)
        {
            if (relative)
            {
                SetSide(rc, container, ids[i], values[i], level);
            }
            else
            {
                CreateLonghandProperty(rc, container, ids[i], values[i], level);
            }
        }
    }

    /// <summary>
    /// Sets width, style and colour of the given sides from a border value such as
    /// "1pt solid red". Missing parts take their initial values.
    /// </summary>
    protected void SetBorder(RenderContext rc, FlowObject2 container, string specified, int[] sides, short level)
    {
        string width = "medium";
        string style = "none";
        string color = null;
        foreach (string word in Split(specified))
        {
            if (IsBorderStyle(word))
            {
                style = word;
            }
            else if (IsBorderWidth(word))
            {
                width = word;
            }
            else
            {
                color = word;
            }
        }
        foreach (int side in sides)
        {
            SetSide(rc, container, BorderWidthIds[side], width, level);
            SetSide(rc, container, BorderStyleIds[side], style, level);
            if (color != null)
            {
                SetSide(rc, container, BorderColorIds[side], color, level);
            }
            else
            {
                // the initial border colour is the value of the color property
                SetSide(rc, container, BorderColorIds[side], container.get(131).getSpecified(), level);
            }
        }
    }
}
