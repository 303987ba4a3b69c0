/*
 * Node handler whose start ignores attrs and passes a new EmptyFlowObject to context._1.
 */
using xslfo.collections;
using xslfo.utils;
using torbera.exceptions;

internal class EmptyFlowObjectHandler : FoNodeHandler
{

    public override void start(LayoutContext context, GenericMap attrs)
    {
        context._1(new EmptyFlowObject());
    }
    
}
