/*
 * Text node for a numbered dynamic item: make builds an xslfo.transform.fo.ImageBox that carries
 * the constructor's number, which GetBuilder also returns. SetLastInPage stores a flag that
 * IsMarked reads back.
 */
using System;

class ReplacedNode : TextNode, DynamicText
{
    private System.Int32 number;
    private System.Boolean marked;
    public ReplacedNode(System.Int32 number)
    {
        this.number = number;
    }
    public ReplacedNode(System.String str, System.Int32 number) : base(str)
    {
        this.number = number;
    }
    public System.Int32 GetBuilder()
    {
        return number;
    }
    public InlineArea make(float fontSize, RenderContext rc)
    {
        InlineArea @char = new xslfo.transform.fo.ImageBox(fontSize, rc.dua(), number);
        return @char;
    }
    public void SetLastInPage(System.Boolean f)
    {
        marked = f;
    }
    public System.Boolean IsMarked()
    {
        return marked;
    }
}
