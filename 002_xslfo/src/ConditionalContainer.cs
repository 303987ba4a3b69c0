/// <summary>
/// Flow object that accepts character data as content; it overrides only that check.
/// </summary>
class ConditionalContainer : FlowObject2
{
    public override bool canContainCharacterData()
    {
        return true;
    }
}
