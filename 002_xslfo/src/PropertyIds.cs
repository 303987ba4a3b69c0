using System;

/// <summary>
/// Reads property ids out of the boxed values of PropertyRegistry.PropertyIdMap (boxed shorts).
/// </summary>
internal static partial class PropertyIds
{
    /// <summary>
    /// The id as a short; 0 when the name was not in the map (null).
    /// </summary>
    public static short ToId(object o)
    {
        if (o == null)
        {
            return 0;
        }
        return Convert.ToInt16(o);
    }

    public static short dok(object o)
    {
        return ToId(o);
    }

    /// <summary>
    /// The boxed number as an int; 0 for null.
    /// </summary>
    public static int _1(object o)
    {
        if (o == null)
        {
            return 0;
        }
        return Convert.ToInt32(o);
    }
}

/// <summary>
/// Maps a relative (writing-mode dependent) property id onto its absolute one.
/// </summary>
internal static partial class ShorthandResolver
{
    /// <summary>
    /// lr-tb uses the primary correspondence (start = left), rl-tb the secondary one
    /// (start = right). Ids without a correspondence are returned unchanged.
    /// </summary>
    public static int _1(string writingMode, short id)
    {
        short mapped;
        if ("rl-tb".Equals(writingMode))
        {
            mapped = PropertyRegistry.SecondaryCorrespondenceIds[id];
        }
        else
        {
            mapped = PropertyRegistry.PrimaryCorrespondenceIds[id];
        }
        if (mapped == 0)
        {
            return id;
        }
        return mapped;
    }
}
