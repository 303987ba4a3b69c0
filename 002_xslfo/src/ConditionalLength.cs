using xslfo;
using xslfo.properties;

/// <summary>
/// A length range (block- and inline-progression-dimension): minimum (281), maximum (282) and
/// optimum (283), each a length or "auto". A value set on the whole range sets all three.
/// </summary>
internal abstract partial class ConditionalLength : Property
{
    private RangeMinimumProperty att_min;
    private RangeMaximumProperty att_max;
    private RangeOptimumProperty att_opt;

    public ConditionalLength(RefersToValue refers)
    {
        att_min = new RangeMinimumProperty();
        att_min.setRefersTo(refers);
        att_min.initialise();
        att_max = new RangeMaximumProperty();
        att_max.setRefersTo(refers);
        att_max.initialise();
        att_opt = new RangeOptimumProperty();
        att_opt.setRefersTo(refers);
        att_opt.initialise();
    }

    public override Property get(int id)
    {
        switch (id)
        {
            case 281:
                return att_min;
            case 282:
                return att_max;
            case 283:
                return att_opt;
            default:
                return base.get(id);
        }
    }

    public override void setSpecified(string s)
    {
        base.setSpecified(s);
        att_min.setSpecified(s);
        att_max.setSpecified(s);
        att_opt.setSpecified(s);
    }

    /// <summary>
    /// The range as a whole measures as its optimum.
    /// </summary>
    public override int getMps(FlowObject2 container)
    {
        return att_opt.getMps(container);
    }

    public override void dumpAttributes()
    {
        att_min.dumpAttributes();
        att_max.dumpAttributes();
        att_opt.dumpAttributes();
    }
}
