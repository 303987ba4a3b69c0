using System;
using xslfo.properties;

/// <summary>
/// The names the callers use for FoTreeHandler's methods.
/// </summary>
partial class FoTreeHandler
{
    public Property _1(short propertyId)
    {
        return FindProperty(propertyId);
    }

    public FlowObject2 _1(Type type)
    {
        return FindContainerOfType(type);
    }

    public FlowObject2 FindAncestorOfType(Type type)
    {
        return FindContainerOfType(type);
    }

    public FlowObject2 _1(Type[] types)
    {
        return FindContainerOfAnyType(types);
    }

    public FlowObject2 _1(Type[] types, Type[] stopTypes)
    {
        return FindContainerExcluding(types, stopTypes);
    }

    public void _1(TextNode node)
    {
        AddInline(node);
    }

    public void appendText(TextNode node)
    {
        AddInline(node);
    }

    public void _1(PageSequence sequence)
    {
        SetCurrentPageSequence(sequence);
    }

    public void _1(PageMasterDefinition definition)
    {
        AddFlowElement(definition);
    }

    public bool dwq()
    {
        return HasTopFlowElement();
    }

    /// <summary>
    /// Opens (on) or closes the link state stamped onto the text of a fo:basic-link.
    /// </summary>
    public void basicLink(bool on, EmptyFlowBox link)
    {
        if (on)
        {
            BeginState(on, link);
        }
        else
        {
            textState.cef = false;
            textState._1 = null;
        }
    }
}
