/*
 * String tests: one is true for null or empty text, and one is true for null, empty or space-only
 * text. _1 forwards to the blank test.
 */
using System;

class ConfigFlags
{
    private ConfigFlags()
    {
    }

    public static Boolean IsNullOrEmpty(String value)
    {
        Boolean result;
        result = value == null || value.Length == 0;
        return result;
    }

    public static Boolean IsBlank(String value)
    {
        if (value == null || value.Length == 0)
        {
            return true;
        }
        // Only the space character counts as blank, so " \t" gives false, while "   " gives true.
        for (int i = 0; i < value.Length; i++)
        {
            if (' ' != value[i])
            {
                return false;
            }
        }
        return true;
    }

    public static Boolean _1(String value)
    {
        return IsBlank(value);
    }

}
