// An entry of CharacterMap: a unicode value and its new and original indexes
internal class CharacterMapEntry {
    /// <summary>
    /// Tag is never set by the code shown here.
    /// </summary>
    public int UnicodeValue;
    public int NewIndex;
    public int OriginalIndex;
    public int Tag;
    
    public CharacterMapEntry() 
    {

    }

    public CharacterMapEntry(int aunicode, int anewIndex) 
    {
        UnicodeValue = aunicode;
        NewIndex = anewIndex;
    }
}
