// Note that if there is some styling declared on the text decoration that would
// influence the other text which it decorates, then it is important that the
// underline be dealt with by modifying the text box (as in the case of font
// underline/overline and line-through, not here), but in most cases the
// decoration object will not have any actual text as part of it.
internal class TextDecorationBox : BreakBox
{
    /// <summary>
    /// 0 means not yet checked, 1 means decorated and -1 means not decorated. The result is worked
    /// out once.
    /// </summary>
    private short decorationState = 0;
    public TextDecorationBox(float _fs, PageLayout page) : base(_fs, page)
    {
        return;
    }
    public override void dumpPosition()
    {
    }
    /// <summary>
    /// A decorated space is written (so the rule runs on under it); any other space writes nothing.
    /// </summary>
    public override AreaWriter getWriter()
    {
        return shouldCreateTextObject() ? WriterRegistry.cai : base.getWriter();
    }
    public override bool shouldCreateTextObject()
    {
        if (this.decorationState == 0)
        {
            // Properties 124, 125 and 126 are checked in order, and the first that holds its
            // decoration value wins.
            var textDecorationLocation = this.@get((short)124).getSpecified();
            if ("underline".Equals(textDecorationLocation))
            {
                this.decorationState = 1;
            }
            else
            {
                textDecorationLocation = this.@get((short)125).getSpecified();
                if ("overline".Equals(textDecorationLocation))
                {
                    this.decorationState = 1;
                }
                else
                {
                    textDecorationLocation = this.@get((short)126).getSpecified();
                    if ("line-through".Equals(textDecorationLocation))
                    {
                        this.decorationState = 1;
                    }
                    else
                    {
                        this.decorationState = -1;
                    }
                }
            }
        }
        return this.decorationState == 1;
    }
}
