/*
 * Each class maps one shorthand name, returned by getName, to the longhand property ids it expands
 * into, writing every longhand through CreateLonghandProperty or SetLonghand together with a
 * ShorthandLevel. Most handlers split the specified value into words with Split and classify each
 * word by keyword or by IsLength, while several compare the whole value instead, so a value with
 * extra words matches nothing there. A handler that meets a value it does not recognise mostly
 * writes nothing, though background sends unmatched words to one id. The static helpers
 * SetPosition and SetBreak are shared between handlers and take the calling handler as a
 * parameter, so the longhands are set through that handler.
 */
using System;
using System.Text;
using xslfo;

// The shorthand handlers of the registry (ids 231-252). Each expands its value into longhand
// properties; a longhand set explicitly, or by a more specific shorthand, is kept.

/// <summary>
/// background: colour, image, repeat, attachment and position in any order.
/// </summary>
class BackgroundShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "background";
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        // Position words are collected instead of being set one by one, because a position can
        // take two words; they go to SetPosition together after the loop, e.g. "red left top"
        // collects " left top".
        StringBuilder position = new StringBuilder();
        foreach (string word in Split(specified))
        {
            // The tests run in order, so "none" and url(...) are taken first, and only a word that
            // matches no earlier test reaches the final branch.
            if ("none".Equals(word) || word.StartsWith("url("))
            {
                CreateLonghandProperty(rc, container, 28, word, ShorthandLevel.General);
            }
            else if ("repeat".Equals(word) || "repeat-x".Equals(word) || "repeat-y".Equals(word) || "no-repeat".Equals(word))
            {
                CreateLonghandProperty(rc, container, 29, word, ShorthandLevel.General);
            }
            else if ("scroll".Equals(word) || "fixed".Equals(word))
            {
                CreateLonghandProperty(rc, container, 26, word, ShorthandLevel.General);
            }
            else if (BackgroundPositionShorthandProperty.IsPosition(word))
            {
                // IsPosition also accepts any length, so a word such as 10px counts as part of the
                // position and never reaches the last branch.
                position.Append(' ').Append(word);
            }
            else
            {
                // Every word not recognised above goes to id 27 unchanged, including a misspelt
                // keyword.
                CreateLonghandProperty(rc, container, 27, word, ShorthandLevel.General);
            }
        }
        // The position longhands are written only when at least one position word was seen.
        if (position.Length > 0)
        {
            BackgroundPositionShorthandProperty.SetPosition(this, rc, container, position.ToString(), ShorthandLevel.General);
        }
    }
}

/// <summary>
/// background-position: a horizontal and a vertical position; one word leaves the other centred.
/// </summary>
class BackgroundPositionShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "background-position";
    }

    /// <summary>
    /// True for the five position keywords and for any word IsLength accepts; background uses it to
    /// pick out its position words.
    /// </summary>
    public static bool IsPosition(string word)
    {
        return "left".Equals(word) || "right".Equals(word) || "center".Equals(word) || "top".Equals(word) || "bottom".Equals(word) || IsLength(word);
    }

    private static bool IsVertical(string word)
    {
        return "top".Equals(word) || "bottom".Equals(word);
    }

    private static bool IsHorizontal(string word)
    {
        return "left".Equals(word) || "right".Equals(word);
    }

    /// <summary>
    /// Static so that background can reuse it: the longhands are set through the handler passed in,
    /// at the caller's level, and only the first two words are read.
    /// </summary>
    public static void SetPosition(TokenizingShorthandHandler handler, RenderContext rc, FlowObject2 container, string specified, short level)
    {
        string[] words = Split(specified);
        // An empty value writes nothing.
        if (words.Length == 0)
        {
            return;
        }
        string horizontal = words[0];
        string vertical = words.Length > 1 ? words[1] : "center";
        // A single vertical keyword moves to the vertical slot, so "top" gives horizontal center
        // and vertical top; a single other word such as "left" or "20%" keeps vertical at center.
        if (words.Length == 1 && IsVertical(horizontal))
        {
            vertical = horizontal;
            horizontal = "center";
        }
        else if (words.Length > 1 && (IsVertical(horizontal) || IsHorizontal(vertical)))
        {
            // Two words are swapped when the first is vertical or the second horizontal, so "top
            // left" gives horizontal left, vertical top, and "center left" gives horizontal left,
            // vertical center, while "left top" stays as written.
            string swap = horizontal;
            horizontal = vertical;
            vertical = swap;
        }
        // Id 30 gets the horizontal word and id 31 the vertical one.
        handler.SetLonghand(rc, container, 30, horizontal, level);
        handler.SetLonghand(rc, container, 31, vertical, level);
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        SetPosition(this, rc, container, specified, ShorthandLevel.General);
    }
}

/// <summary>
/// border: width, style and colour of all four sides.
/// </summary>
class BorderShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "border";
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        // Passes all four side indices at the General level; the single-side shorthands below each
        // pass one index at the Side level instead.
        SetBorder(rc, container, specified, new int[] { 0, 1, 2, 3 }, ShorthandLevel.General);
    }
}

/// <summary>
/// The four single-side border shorthands differ only in the side index they pass to SetBorder: 0
/// here, then 1, 2 and 3 for right, bottom and left.
/// </summary>
class BorderTopShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "border-top";
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        SetBorder(rc, container, specified, new int[] { 0 }, ShorthandLevel.Side);
    }
}

class BorderRightShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "border-right";
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        SetBorder(rc, container, specified, new int[] { 1 }, ShorthandLevel.Side);
    }
}

class BorderBottomShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "border-bottom";
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        SetBorder(rc, container, specified, new int[] { 2 }, ShorthandLevel.Side);
    }
}

class BorderLeftShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "border-left";
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        SetBorder(rc, container, specified, new int[] { 3 }, ShorthandLevel.Side);
    }
}

/// <summary>
/// border-color: one to four colours (top, right, bottom, left).
/// </summary>
class BorderColorShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "border-color";
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        // The colour, style and width shorthands each pass their own id list to SetFourSides,
        // together with true and the Aspect level.
        SetFourSides(rc, container, BorderColorIds, Split(specified), true, ShorthandLevel.Aspect);
    }
}

class BorderStyleShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "border-style";
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        SetFourSides(rc, container, BorderStyleIds, Split(specified), true, ShorthandLevel.Aspect);
    }
}

class BorderWidthShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "border-width";
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        SetFourSides(rc, container, BorderWidthIds, Split(specified), true, ShorthandLevel.Aspect);
    }
}

/// <summary>
/// border-spacing: the border-separation of a table, one or two lengths.
/// </summary>
class BorderSpacingShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "border-spacing";
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        // The whole value goes unsplit to id 199, so interpreting its one or two lengths is left
        // to that longhand.
        CreateLonghandProperty(rc, container, 199, specified, ShorthandLevel.General);
    }
}

class MarginShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "margin";
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        // Margin is the only caller here that passes false to SetFourSides; padding passes true,
        // as the border aspects do.
        SetFourSides(rc, container, MarginIds, Split(specified), false, ShorthandLevel.General);
    }
}

class PaddingShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "padding";
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        SetFourSides(rc, container, PaddingIds, Split(specified), true, ShorthandLevel.General);
    }
}

/// <summary>
/// text-decoration: none, or any of underline, overline and line-through.
/// </summary>
class TextDecorationShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "text-decoration";
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        // Words are handled left to right, and unknown words are skipped without a warning.
        foreach (string word in Split(specified))
        {
            // "none" writes "none" to all three decoration ids, while a negated keyword such as
            // no-underline writes only to the id of its own decoration.
            if ("none".Equals(word))
            {
                CreateLonghandProperty(rc, container, 124, "none", ShorthandLevel.General);
                CreateLonghandProperty(rc, container, 125, "none", ShorthandLevel.General);
                CreateLonghandProperty(rc, container, 126, "none", ShorthandLevel.General);
            }
            else if ("underline".Equals(word) || "no-underline".Equals(word))
            {
                CreateLonghandProperty(rc, container, 124, word, ShorthandLevel.General);
            }
            else if ("overline".Equals(word) || "no-overline".Equals(word))
            {
                CreateLonghandProperty(rc, container, 125, word, ShorthandLevel.General);
            }
            else if ("line-through".Equals(word) || "no-line-through".Equals(word))
            {
                CreateLonghandProperty(rc, container, 126, word, ShorthandLevel.General);
            }
        }
    }
}

/// <summary>
/// font: [style] [variant] [weight] size[/line-height] family. Parts left out return to their
/// initial values.
/// </summary>
class FontShorthandProperty : TokenizingShorthandHandler
{
    /// <summary>
    /// Keywords accepted as a font size besides lengths.
    /// </summary>
    private static readonly string[] sizeKeywords = { "xx-small", "x-small", "small", "medium", "large", "x-large", "xx-large", "larger", "smaller" };

    public override String getName()
    {
        return "font";
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        string[] words = Split(specified);
        string style = "normal";
        string variant = "normal";
        string weight = "normal";
        string size = null;
        string lineHeight = "normal";
        int i = 0;
        // Reads the leading style, variant and weight words in any order; i stops at the first
        // word that matches none of them, which must be the size. A repeated kind replaces the
        // earlier word, e.g. "italic oblique" leaves oblique.
        for (; i < words.Length; i++)
        {
            string word = words[i];
            if ("italic".Equals(word) || "oblique".Equals(word) || "backslant".Equals(word))
            {
                style = word;
            }
            else if ("small-caps".Equals(word))
            {
                variant = word;
            }
            else if ("bold".Equals(word) || "bolder".Equals(word) || "lighter".Equals(word) || word.Length == 3 && word.EndsWith("00") && Char.IsDigit(word[0]))
            {
                // A numeric weight is a three-character word made of a digit followed by 00, such
                // as 700.
                weight = word;
            }
            else if ("normal".Equals(word))
            {
            }
            else
            {
                // Any other word ends the keyword run; a "normal" word falls through without
                // effect, because every part already starts as normal.
                break;
            }
        }
        // The size may carry the line height after a slash, either in the same word or in the
        // words that follow: "12pt/14pt", "12pt /14pt" and "12pt / 14pt" all give size 12pt and
        // line height 14pt.
        if (i < words.Length)
        {
            string word = words[i];
            int slash = word.IndexOf('/');
            string sizeWord = slash >= 0 ? word.Substring(0, slash) : word;
            // If the word at i is neither a size keyword nor a length, size stays null and the
            // whole shorthand is dropped below, e.g. "bold Arial".
            if (Array.IndexOf(sizeKeywords, sizeWord) >= 0 || IsLength(sizeWord))
            {
                size = sizeWord;
                i++;
                // A slash with text after it in the same word gives the line height directly;
                // otherwise the next word is checked for a leading slash.
                if (slash >= 0 && slash + 1 < word.Length)
                {
                    lineHeight = word.Substring(slash + 1);
                }
                else if (i < words.Length && words[i].StartsWith("/"))
                {
                    lineHeight = words[i].Substring(1);
                    i++;
                    // A lone "/" leaves an empty string, so the line height is taken from the word
                    // after it.
                    if (lineHeight.Length == 0 && i < words.Length)
                    {
                        lineHeight = words[i];
                        i++;
                    }
                }
            }
        }
        // Without a size nothing at all is written, not even the style, variant or weight already
        // read.
        if (size == null)
        {
            torbera.logging.Logger.getLogger().warning("the font shorthand '" + specified + "' has no font size and is ignored");
            return;
        }
        // Every word after the size and line height is rejoined with single spaces, so "12pt Times
        // New Roman" gives the family "Times New Roman".
        string family = String.Join(" ", words, i, words.Length - i);
        // Style, variant, weight, size and line height are written every time, with normal for the
        // parts not given; the family is written only when words remain.
        CreateLonghandProperty(rc, container, 69, style, ShorthandLevel.General);
        CreateLonghandProperty(rc, container, 70, variant, ShorthandLevel.General);
        CreateLonghandProperty(rc, container, 71, weight, ShorthandLevel.General);
        CreateLonghandProperty(rc, container, 66, size, ShorthandLevel.General);
        CreateLonghandProperty(rc, container, 111, lineHeight, ShorthandLevel.General);
        if (family.Length > 0)
        {
            CreateLonghandProperty(rc, container, 64, family, ShorthandLevel.General);
        }
    }
}

/// <summary>
/// page-break-after: always, left and right become a break-after, avoid a keep-with-next.
/// </summary>
class PageBreakAfterShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "page-break-after";
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        // Shares SetBreak with page-break-before, passing the id pair 137 and 140 instead of 138
        // and 141.
        PageBreakBeforeShorthandProperty.SetBreak(this, rc, container, specified, 137, 140);
    }
}

class PageBreakBeforeShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "page-break-before";
    }

    /// <summary>
    /// auto: break auto and keep auto; always: a page break; left: an even page; right: an odd
    /// page; avoid: keep always.
    /// </summary>
    public static void SetBreak(TokenizingShorthandHandler handler, RenderContext rc, FlowObject2 container, string specified, short breakId, short keepId)
    {
        // The whole value is compared, not its words, and a value that matches none of the five
        // keywords writes nothing.
        if ("always".Equals(specified))
        {
            handler.SetLonghand(rc, container, breakId, "page", ShorthandLevel.General);
        }
        else if ("left".Equals(specified))
        {
            handler.SetLonghand(rc, container, breakId, "even-page", ShorthandLevel.General);
        }
        else if ("right".Equals(specified))
        {
            handler.SetLonghand(rc, container, breakId, "odd-page", ShorthandLevel.General);
        }
        else if ("avoid".Equals(specified))
        {
            // avoid writes only the keep id and leaves the break id alone, while auto writes both.
            handler.SetLonghand(rc, container, keepId, "always", ShorthandLevel.General);
        }
        else if ("auto".Equals(specified))
        {
            handler.SetLonghand(rc, container, breakId, "auto", ShorthandLevel.General);
            handler.SetLonghand(rc, container, keepId, "auto", ShorthandLevel.General);
        }
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        SetBreak(this, rc, container, specified, 138, 141);
    }
}

/// <summary>
/// page-break-inside: avoid becomes keep-together always, auto keep-together auto.
/// </summary>
class PageBreakInsideShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "page-break-inside";
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        // Only avoid and auto are mapped; any other value writes nothing.
        if ("avoid".Equals(specified))
        {
            CreateLonghandProperty(rc, container, 139, "always", ShorthandLevel.General);
        }
        else if ("auto".Equals(specified))
        {
            CreateLonghandProperty(rc, container, 139, "auto", ShorthandLevel.General);
        }
    }
}

/// <summary>
/// position: static and relative set relative-position, absolute and fixed absolute-position.
/// </summary>
class PositionShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "position";
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        // Both ids are written as a pair for every accepted keyword: static and relative go to id
        // 90 with id 3 set to auto, and absolute and fixed go to id 3 with id 90 set to static.
        // Other values write nothing.
        if ("static".Equals(specified) || "relative".Equals(specified))
        {
            CreateLonghandProperty(rc, container, 90, specified, ShorthandLevel.General);
            CreateLonghandProperty(rc, container, 3, "auto", ShorthandLevel.General);
        }
        else if ("absolute".Equals(specified) || "fixed".Equals(specified))
        {
            CreateLonghandProperty(rc, container, 90, "static", ShorthandLevel.General);
            CreateLonghandProperty(rc, container, 3, specified, ShorthandLevel.General);
        }
    }
}

/// <summary>
/// size: auto, portrait, landscape, or one or two lengths (width, height) of the page.
/// </summary>
class SizeShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "size";
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        string[] words = Split(specified);
        if (words.Length == 0)
        {
            return;
        }
        string width = words[0];
        // One word serves for both dimensions, so "auto" gives auto and auto and "8in" gives 8in
        // by 8in, while "8in 11in" gives width 8in and height 11in; words after the second are
        // ignored.
        string height = words.Length > 1 ? words[1] : words[0];
        // Only the first word is checked for portrait or landscape, and landscape swaps the user
        // agent's page width and height.
        if ("portrait".Equals(words[0]))
        {
            width = UserAgent.PageWidth;
            height = UserAgent.PageHeight;
        }
        else if ("landscape".Equals(words[0]))
        {
            width = UserAgent.PageHeight;
            height = UserAgent.PageWidth;
        }
        // The width goes to id 192 and the height to id 190.
        CreateLonghandProperty(rc, container, 192, width, ShorthandLevel.General);
        CreateLonghandProperty(rc, container, 190, height, ShorthandLevel.General);
    }
}

/// <summary>
/// vertical-align: keywords map to alignment-baseline and baseline-shift; a length or
/// percentage is a baseline shift.
/// </summary>
class VerticalAlignShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "vertical-align";
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        string alignment = "baseline";
        string shift = "baseline";
        // The switch is on the whole value; a null value matches no case and reaches default,
        // where the null test stops it before IsLength is called.
        switch (specified)
        {
            case "baseline":
                break;
            case "top":
                alignment = "before-edge";
                break;
            case "text-top":
                alignment = "text-before-edge";
                break;
            case "middle":
                alignment = "middle";
                break;
            case "bottom":
                alignment = "after-edge";
                break;
            case "text-bottom":
                alignment = "text-after-edge";
                break;
            // sub and super keep the baseline alignment and become the shift.
            case "sub":
            case "super":
                shift = specified;
                break;
            default:
                // A value that is neither a known keyword nor a length writes nothing.
                if (specified == null || !IsLength(specified))
                {
                    return;
                }
                // A length becomes the shift with baseline alignment, e.g. "3pt" gives alignment
                // baseline and shift 3pt.
                shift = specified;
                break;
        }
        // All four ids are written for every accepted value, and ids 91 and 95 are set to auto
        // each time.
        CreateLonghandProperty(rc, container, 92, alignment, ShorthandLevel.General);
        CreateLonghandProperty(rc, container, 93, shift, ShorthandLevel.General);
        CreateLonghandProperty(rc, container, 91, "auto", ShorthandLevel.General);
        CreateLonghandProperty(rc, container, 95, "auto", ShorthandLevel.General);
    }
}

/// <summary>
/// white-space: normal, pre or nowrap, as linefeed-treatment, white-space-treatment,
/// white-space-collapse and wrap-option.
/// </summary>
class WhiteSpaceShorthandProperty : TokenizingShorthandHandler
{
    public override String getName()
    {
        return "white-space";
    }

    public override void createRealProperties(RenderContext rc, FlowObject2 container, String specified)
    {
        // The whole value is compared; nowrap and normal differ only in the wrap value, and any
        // other value writes nothing.
        if ("pre".Equals(specified))
        {
            Set(rc, container, "preserve", "preserve", "false", "no-wrap");
        }
        else if ("nowrap".Equals(specified))
        {
            Set(rc, container, "treat-as-space", "ignore-if-surrounding-linefeed", "true", "no-wrap");
        }
        else if ("normal".Equals(specified))
        {
            Set(rc, container, "treat-as-space", "ignore-if-surrounding-linefeed", "true", "wrap");
        }
    }

    /// <summary>
    /// Writes the four longhands in a fixed order: linefeed to 114, white-space treatment to 115,
    /// collapse to 119 and wrap to 120.
    /// </summary>
    private void Set(RenderContext rc, FlowObject2 container, string linefeed, string whiteSpace, string collapse, string wrap)
    {
        CreateLonghandProperty(rc, container, 114, linefeed, ShorthandLevel.General);
        CreateLonghandProperty(rc, container, 115, whiteSpace, ShorthandLevel.General);
        CreateLonghandProperty(rc, container, 119, collapse, ShorthandLevel.General);
        CreateLonghandProperty(rc, container, 120, wrap, ShorthandLevel.General);
    }
}
