using xslfo;
using xslfo.properties;

/// <summary>
/// A length-conditional property (border and padding widths): a length plus a conditionality,
/// "discard" (the initial value) or "retain". _1() tells whether the width is retained where the
/// area is split.
/// </summary>
internal abstract partial class PropertyFlag : ContainerLengthProperty
{
    private LengthConditionalConditionalityProperty att_conditionality;

    public PropertyFlag()
    {
        createComponents();
    }

    public PropertyFlag(RefersToValue refers)
        : base(refers)
    {
        createComponents();
    }

    private void createComponents()
    {
        att_conditionality = new LengthConditionalConditionalityProperty();
        att_conditionality.initialise();
    }

    /// <summary>
    /// True when the conditionality is "retain".
    /// </summary>
    public bool _1()
    {
        return att_conditionality.getBool();
    }

    /// <summary>
    /// 284 is the conditionality component, 285 the length itself.
    /// </summary>
    public override Property get(int id)
    {
        switch (id)
        {
            case 284:
                return att_conditionality;
            case 285:
                return this;
            default:
                return base.get(id);
        }
    }

    public override void dumpAttributes()
    {
        base.dumpAttributes();
        att_conditionality.dumpAttributes();
    }
}

/// <summary>
/// A border width: the keywords thin, medium and thick stand for 0.5pt, 1pt and 2pt, and the
/// width counts as 0 while the border style of the same side is none or hidden. The style is the
/// property with the id just below the width.
/// </summary>
internal abstract partial class BorderWidthProperty : PropertyFlag
{
    public BorderWidthProperty()
    {
    }

    public override void setSpecified(string s)
    {
        if ("thin".Equals(s))
        {
            s = "0.5pt";
        }
        else if ("medium".Equals(s))
        {
            s = "1pt";
        }
        else if ("thick".Equals(s))
        {
            s = "2pt";
        }
        base.setSpecified(s);
    }

    public override int getMps(FlowObject2 container)
    {
        if (container != null)
        {
            string style = container.get((short)(getId() - 1)).getString();
            if (style == null || "none".Equals(style) || "hidden".Equals(style))
            {
                return 0;
            }
        }
        return base.getMps(container);
    }
}
