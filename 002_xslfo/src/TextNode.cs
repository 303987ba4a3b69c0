/*
 * Keeps the character data of a flow object in a StringBuilder that stays null until text is set
 * or appended. Callers trim spaces from the ends, count or measure the text, and CollectGlyphs
 * turns each character into a bidi type from the render context's classifier. Clone gives the copy
 * its own builder, so editing one node's text leaves the other's alone.
 */
using System;
using System.Text;

internal class TextNode : DynamicContentNode, ICloneable
{
    private bool keepSpaces = false;
    protected StringBuilder text = null;

    public TextNode() : base()
    {
    }
    public TextNode(string s) : this()
    {
        this.SetText(s);
    }

    public override object Clone()
    {
        TextNode copy = (TextNode)base.Clone();
        if (text != null)
        {
            copy.text = new StringBuilder(text.ToString());
        }
        return copy;
    }

    /// <summary>
    /// A null value is ignored and the old text is kept; otherwise the builder is replaced.
    /// </summary>
    public void SetText(string value)
    {
        if (value == null)
        {
            return;
        }
        text = new StringBuilder(value);
    }

    public virtual string getText(RenderContext rc)
    {
        if (text == null)
        {
            return null;
        }
        return text.ToString();
    }

    public StringBuilder GetBuilder()
    {
        return text;
    }

    public virtual bool hasAnyText()
    {
        return text != null && text.Length > 0;
    }

    /// <summary>
    /// Only U+0020 spaces are removed; tabs and line breaks stay.
    /// </summary>
    public void TrimLeadingSpaces()
    {
        if (text != null)
        {
            while (text.Length > 0 && text[0] == ' ')
            {
                text.Remove(0, 1);
            }
        }
    }

    public virtual void removeTrailingSpaces()
    {
        if (text != null)
        {
            while (text.Length > 0 && text[text.Length - 1] == ' ')
            {
                text.Remove(text.Length - 1, 1);
            }
        }
    }

    /// <summary>
    /// Despite the name it sets keepSpaces, which IsKeepSpaces returns.
    /// </summary>
    public void SetLastInPage(bool value)
    {
        keepSpaces = value;
    }

    public bool IsKeepSpaces()
    {
        return keepSpaces;
    }

    /// <summary>
    /// Counts characters above U+0020, so spaces and control characters are left out; "a b\n" gives
    /// 2.
    /// </summary>
    public virtual int getEstimatedCharCount()
    {
        if (text != null)
        {
            int count = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] > ' ')
                {
                    count++;
                }
            }
            return count;
        }
        else
        {
            return 0;
        }
    }

    public override void dumpPosition()
    {
    }

    /// <summary>
    /// Appends one type and one character per character, so the two lists stay aligned index for
    /// index; empty text adds nothing.
    /// </summary>
    public void CollectGlyphs(RenderContext context, ObjectList types, ObjectList chars)
    {
        if (text == null || text.Length == 0)
        {
            return;
        }

        LineBreakClassifier classifier = context.duc();
        for (int i = 0; i < text.Length; i++)
        {
            char ch = text[i];
            _1203 type = classifier._1(ch);
            types.Add(type);
            chars.Add(ch);
        }
    }

    public void AppendChar(char value)
    {
        if (text == null)
        {
            text = new StringBuilder();
        }
        text.Append(value);
    }

    public virtual bool isLineBreak()
    {
        return false;
    }

    public override bool canContainCharacterData()
    {
        return true;
    }

    /// <summary>
    /// Trim removes every kind of white space at both ends, unlike the space-only trimming methods;
    /// "  ab\t" gives 2.
    /// </summary>
    public int GetTrimmedLength()
    {
        int length = 0;
        if (text != null && text.Length > 0)
        {
            string value = text.ToString();
            length = value.Trim().Length;
        }
        return length;
    }
}
