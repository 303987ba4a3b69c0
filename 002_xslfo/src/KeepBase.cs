using xslfo;
using xslfo.properties;

/// <summary>
/// A keep (keep-together, keep-with-next, keep-with-previous): the components within-column
/// (278), within-page (279) and within-line (280), each "auto", "always" or an integer. A value
/// set on the whole keep sets all three.
/// </summary>
internal abstract partial class KeepBase : Property
{
    private KeepComponent att_column;
    private KeepComponent att_page;
    private KeepComponent att_line;

    public KeepBase()
    {
        att_column = new KeepComponent(278, "within-column");
        att_column.initialise();
        att_page = new KeepComponent(279, "within-page");
        att_page.initialise();
        att_line = new KeepComponent(280, "within-line");
        att_line.initialise();
    }

    public override Property get(int id)
    {
        switch (id)
        {
            case 278:
                return att_column;
            case 279:
                return att_page;
            case 280:
                return att_line;
            default:
                return base.get(id);
        }
    }

    public KeepComponent GetWithinPage()
    {
        return att_page;
    }

    public KeepComponent GetWithinColumn()
    {
        return att_column;
    }

    public KeepComponent GetWithinLine()
    {
        return att_line;
    }

    public override void setSpecified(string s)
    {
        base.setSpecified(s);
        att_column.setSpecified(s);
        att_page.setSpecified(s);
        att_line.setSpecified(s);
    }

    public override void dumpAttributes()
    {
        att_column.dumpAttributes();
        att_page.dumpAttributes();
        att_line.dumpAttributes();
    }
}

/// <summary>
/// One component of a keep.
/// </summary>
internal partial class KeepComponent : Property
{
    private short id;
    private string name;

    public KeepComponent(short id, string name)
    {
        this.id = id;
        this.name = name;
    }

    public override short getId()
    {
        return id;
    }

    public override string getName()
    {
        return name;
    }

    public override void initialise()
    {
        setSpecified("auto");
    }

    /// <summary>
    /// A keep is in force unless it is "auto" or a strength of 0.
    /// </summary>
    public bool IsActive()
    {
        string spec = getSpecified();
        if (spec == null || "auto".Equals(spec) || "0".Equals(spec))
        {
            return false;
        }
        return true;
    }
}
