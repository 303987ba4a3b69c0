/*
 * Empty class whose only member is a parameterless constructor that calls the base constructor.
 */
using xslfo.properties;
using xslfo.collections;
using xslfo.utils;
using torbera;

internal class UtilityHolder
{
    public UtilityHolder(): base()
    {
    }
}
