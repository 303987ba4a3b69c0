/// <summary>
/// Property subclass that passes its type and specified text to the base and always reports the
/// name "generic-property".
/// </summary>
class GenericProperty : xslfo.properties.Property
{
    public GenericProperty(PropertyType type, string specified) :base(type, specified) {}

    public override string getName()
    {
        return "generic-property";
    }
}
