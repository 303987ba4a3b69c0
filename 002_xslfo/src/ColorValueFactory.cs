/*
 * Builds ColorValue objects either from a text spec or from three integer components.
 */
using System;

class ColorValueFactory
{
  public static ColorValue Create(string a)
    {
        ColorValue x = new ColorValue(a);
        return x;
    }
    /// <summary>
    /// Writes each component as lowercase hex padded to two digits: (255, 0, 16) gives #ff0010.
    /// Only values from 0 to 255 keep the result at seven characters.
    /// </summary>
    public static ColorValue CreateFromRgb(int a, int b, int c)
    {
        string R = System.Convert.ToString(a, 16);
        string t = System.Convert.ToString(b, 16);
        string z = System.Convert.ToString(c, 16);
        if (R.Length == 1)
            R = "0" + R;
        if (t.Length == 1)
            t = "0" + t;
        if (z.Length == 1)
            z = "0" + z;
        string y = "#" + R + t + z;
        return new ColorValue(y);
    }
    public ColorValueFactory()
    {
    }
}
