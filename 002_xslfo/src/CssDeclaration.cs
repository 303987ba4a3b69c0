/*
 * Holds one CSS declaration: its trimmed property name, value and priority, the style-sheet origin
 * it came from, and a specificity. A copy constructor takes a new specificity and origin, and the
 * declaration can be written back out as text.
 */
using System;
using SharpVectors.Dom.Css;

class CssDeclaration
{
    internal CssStyleSheetType origin;

    internal String name; // name ~ property name

    internal String value; // value ~ property value

    internal String priority; // priority ~ !important off if null or ""

    /// <summary>
    /// Stays -1 unless it is set by a constructor that takes a specificity.
    /// </summary>
    internal int specificity = -1;

    public CssValue cssValue = null;

    internal CssDeclaration(String name, String val, String priority, CssStyleSheetType origin)
    {
        // All three strings are trimmed here, so none of name, val or priority may be null.
        this.name = name.Trim();
        this.value = val.Trim();
        this.priority = priority.Trim();
        this.origin = origin;
    }

    internal CssDeclaration(String name, String val, String priority, int specificity, CssStyleSheetType origin)
        : this(name, val, priority, origin)
    {
        this.specificity = specificity;
    }

    internal CssDeclaration(CssDeclaration style, int specificity, CssStyleSheetType origin)
        :this(style.name, style.value, style.priority, origin)
    {
        this.specificity = specificity;
    }

    /// <summary>
    /// Example: name "color", value "red" and priority "important" give "color:red !important"; an
    /// empty priority gives "color:red".
    /// </summary>
    internal String ToDeclarationString()
    {
        String res = name + ":" + value;
        if (priority != null && priority.Length > 0)
        {
            res = res + " !" + priority;
        }
        return res;
    }
}
