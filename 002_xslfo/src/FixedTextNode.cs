/// <summary>
/// Text node fixed to a placeholder string that accepts no character data.
/// </summary>
internal abstract class FixedTextNode : TextNode
{
    public FixedTextNode() : base("xxx")
    {
    }

    public override bool canContainCharacterData()
    {
        return false;
    }
}
