/*
 * Shorthand handler whose expansion only logs a severe message naming the shorthand and sets no
 * property.
 */
using System;
using xslfo;
using torbera.logging;

abstract class UnimplementedShorthandHandler : ShorthandPropertyHandler
{
    public override void createRealProperties(RenderContext rc, FlowObject2 container, String font)
    { 
        Logger.getLogger().severe("The shorthand property handler '" + getName() + "' is not implemented");
    }
}
