/// <summary>
/// Short names of the PropertyMaker entry points used by the FO tree and the registry.
/// </summary>
internal partial class PropertyMaker
{
    /// <summary>
    /// The shared instance (GetInstance).
    /// </summary>
    public static PropertyMaker _1()
    {
        return GetInstance();
    }

    /// <summary>
    /// A new property set to the value (CreateSpecifiedProperty).
    /// </summary>
    public xslfo.properties.Property _1(RenderContext context, int propertyId, string value)
    {
        return CreateSpecifiedProperty(context, propertyId, value);
    }

    /// <summary>
    /// Expands a shorthand onto its owner (ApplyRealProperties).
    /// </summary>
    public void _1(RenderContext context, FlowObject2 owner, int propertyId, string value)
    {
        ApplyRealProperties(context, owner, propertyId, value);
    }

    /// <summary>
    /// The initial value: the shared read-only instance when there is one (CreateLoggedProperty).
    /// </summary>
    public xslfo.properties.Property _2(int propertyId)
    {
        return CreateLoggedProperty(propertyId);
    }

    /// <summary>
    /// Always a fresh instance, to be modified (CreateNewProperty).
    /// </summary>
    public xslfo.properties.Property _3(int propertyId)
    {
        return CreateNewProperty(propertyId);
    }

    /// <summary>
    /// A fresh instance, made to become a shared default (InstantiateProperty).
    /// </summary>
    public xslfo.properties.Property _4(int propertyId)
    {
        return InstantiateProperty(propertyId);
    }
}
