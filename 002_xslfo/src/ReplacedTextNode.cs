/*
 * Dynamic text node whose make builds an xslfo.transform.fo.ReplacedBox; SetLastInPage stores a
 * flag that GetBuilder returns.
 */
using System;

class ReplacedTextNode : TextNode, DynamicText
{
    private System.Boolean flag;
    public ReplacedTextNode()
    {
    }
    public ReplacedTextNode(System.String str) : base(str)
    {
    }
    public InlineArea make(float fontSize, RenderContext rc)
    {
        InlineArea @char = new xslfo.transform.fo.ReplacedBox(fontSize, rc.dua());
        return @char;
    }
    public void SetLastInPage(System.Boolean f)
    {
        flag = f;
    }
    public System.Boolean GetBuilder()
    {
        return flag;
    }
}
