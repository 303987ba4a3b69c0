/*
 * Base for flow objects whose content may be filled in late; it adds one flag, read and set
 * through virtual accessors that subclasses may override.
 */
using System;

internal abstract class DynamicContentNode : FlowObject2, ICloneable
{
    private bool hasDynamicContent;

    public virtual bool getHasDynamicContent()
    {
        return hasDynamicContent;
    }

    public virtual void setHasDynamicContent(bool value)
    {
        hasDynamicContent = value;
    }

    public override object Clone()
    {
        DynamicContentNode node = (DynamicContentNode)base.Clone();
        return node;
    }

    /// <summary>
    /// Protected constructor
    /// </summary>
    protected DynamicContentNode() : base()
    {
    }
}
