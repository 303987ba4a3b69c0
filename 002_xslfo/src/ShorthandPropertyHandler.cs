/*
 * Base for shorthand properties. A subclass names the shorthand and expands its specified text
 * into longhand properties on a container through the helpers here. A longhand is written only
 * when the container has none, or when the existing one was made at a lower precision than
 * maxLevel. Each property created is stamped with maxLevel.
 */
using System;
using xslfo;
using xslfo.properties;

abstract class ShorthandPropertyHandler
{
    public abstract String getName();

    public abstract void createRealProperties(RenderContext rc, FlowObject2 container, String specified);

    protected void CreateLonghandProperties(RenderContext context, FlowObject2 container, short basePropertyId, short suffixPropertyId, String specified, short maxLevel)
    {
        CreateLonghandProperty(context, container, basePropertyId, specified, maxLevel);
        // A suffixPropertyId of 0 means only the base longhand is set.
        if (suffixPropertyId != 0)
        {
            CreateLonghandProperty(context, container, suffixPropertyId, specified, maxLevel);
        }
    }

    protected void CreateLonghandProperty(RenderContext context, FlowObject2 container, short propertyId, String specified, short maxLevel)
    {
        if (specified == null || container == null)
        {
            return;
        }
        Boolean create = false;
        if (!container.HasSpecifiedProperty(propertyId))
        {
            create = true;
        }
        else
        {
            Property existing = container.get(propertyId);
            // An explicit or more precise longhand stays in place; only weaker values are
            // overwritten.
            if (existing.createdByLowerPrecisionLevel(maxLevel))
            {
                create = true;
            }
        }
        if (create)
        {
            Property created = PropertyMaker.GetInstance().CreateSpecifiedProperty(context, propertyId, specified);
            if (created != null)
            {
                created.setCreatedByShorthandLevel(maxLevel);
                container.SetPropertyObject(propertyId, created);
            }
        }
    }

}
