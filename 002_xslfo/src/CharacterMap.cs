/*
 * Keeps three lookups over the same CharacterMapEntry objects: one keyed by NewIndex in a sorted
 * list, one by OriginalIndex and one by UnicodeValue. AddMapping fills all three at once. The Get
 * methods turn a miss into NotFound rather than null, so callers compare the result against -1.
 */
using System;
using System.Collections;

internal class CharacterMap 
{
    public static readonly int NotFound = -1;
    SortedList unicodeToIndexCodes = new SortedList();
    xslfo.collections.GenericMap indexToUnicodeCodes = new xslfo.collections.GenericMap();
    xslfo.collections.GenericMap indexToTocCodes = new xslfo.collections.GenericMap();

    public CharacterMap() 
    {

    }

    /// <summary>
    /// Set when the first entry with UnicodeValue 0 is stored and never cleared, so it holds for
    /// the life of the map.
    /// </summary>
    private Boolean getTocFlag = false;
    public void AddMapping(CharacterMapEntry tocEntry)
    {
        if (tocEntry != null)
        {
            // A later entry with an equal NewIndex or OriginalIndex replaces the earlier one in
            // these two lookups.
            unicodeToIndexCodes[tocEntry.NewIndex] = tocEntry;
            indexToUnicodeCodes[tocEntry.OriginalIndex] = tocEntry;
            if (tocEntry.UnicodeValue == 0)
            {
                if (getTocFlag == false)
                {
                    // only the first entry with a zero unicode value is kept
                    indexToTocCodes[tocEntry.UnicodeValue] = tocEntry;
                    getTocFlag = true;
                }
            }
            else
            {
                indexToTocCodes[tocEntry.UnicodeValue] = tocEntry;
            }
        }
    }

    public void AddEntryForIndex(int toc, int index)
    {
        CharacterMapEntry te = new CharacterMapEntry();
        // NewIndex is the count before the add, so three calls on an empty map give NewIndex 0, 1
        // and 2.
        te.NewIndex = unicodeToIndexCodes.Count;
        te.OriginalIndex = toc;
        // With UnicodeValue 0, such an entry reaches the unicode lookup only if no zero entry was
        // stored before it.
        te.UnicodeValue = 0;
        AddMapping(te);             
    }
    
    public int Count() 
    {
        return unicodeToIndexCodes.Count;
    }

    /// <summary>
    /// Keys come out in ascending NewIndex order because the backing list is a SortedList.
    /// </summary>
    public IEnumerator GetKeyEnumerator() 
    {
        IEnumerator e = unicodeToIndexCodes.Keys.GetEnumerator();
        return e;
    }


    public int GetOldIndex(int index) 
    {
        int val = 0;
        CharacterMapEntry temp = (CharacterMapEntry)unicodeToIndexCodes[index];
        if (temp == null)
        {
            val = NotFound;
        }
        else
        {
            val = temp.OriginalIndex;
        }
        return val;
    }

    public int GetNewIndexFromOld(int index) 
    {
        int val = 0;
        CharacterMapEntry temp = (CharacterMapEntry)indexToUnicodeCodes[index];
        if (temp == null)
        {
            val = NotFound;
        }
        else
        {
            val = temp.NewIndex;
        }
        return val;
    }

    public int GetNewIndexForUnicode(int index) 
    {
        int val = 0;
        CharacterMapEntry temp = (CharacterMapEntry)indexToTocCodes[index];
        if (temp == null)
        {
            val = NotFound;
        }
        else
        {
            val = temp.NewIndex;
        }
        return val;
    }

    public CharacterMapEntry GetMappingByNewIndex(int index) 
    {
        return (CharacterMapEntry)unicodeToIndexCodes[index];
    }

    public Boolean ContainsOldIndex(int index) 
    {
        return indexToUnicodeCodes.ContainsKey(index);
    }
}
