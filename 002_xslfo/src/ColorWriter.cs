/*
 * Turns XSL-FO colour values into PDF colour operands followed by an operator byte sequence that
 * the caller supplies. The static constructor fills two name tables once: rgbColors maps names to
 * RgbColor objects with a preformatted Spec, and cmykColors maps three names straight to operand
 * strings. Write picks the CMYK or RGB writer from the operator bytes. The RGB writer accepts
 * #rgb, #rrggbb, rgb(r,g,b), rgb-icc(...) and names, and shifts the components by the value's
 * level. GetRgb returns 0-1 components for hex and named colours as a list.
 */
using System;
using xslfo.collections;
using torbera.logging;
using System.Text;

class ColorWriter
{
 /// <summary>
 /// Both tables are static and are filled only in the static constructor; rgbColors holds RgbColor
 /// values, while cmykColors holds operand strings, and lookups pass p.GetValue() unchanged.
 /// </summary>
 private static xslfo.collections.GenericMap rgbColors, cmykColors;

 private ColorWriter()
 {
 }

 static ColorWriter()
 {
  rgbColors = new xslfo.collections.GenericMap();
  cmykColors = new xslfo.collections.GenericMap();
  rgbColors.Add("black", CreateColor(0, 0, 0));
  rgbColors.Add("silver", ParseHexColor("#C0C0C0"));
  rgbColors.Add("gray", ParseHexColor("#808080"));
  rgbColors.Add("white", CreateColor(255, 255, 255));
  rgbColors.Add("maroon", ParseHexColor("#800000"));
  rgbColors.Add("red", CreateColor(255, 0, 0));
  rgbColors.Add("purple", ParseHexColor("#800080"));
  rgbColors.Add("fuchsia", ParseHexColor("#FF00FF"));
  rgbColors.Add("green", ParseHexColor("#008000"));
  rgbColors.Add("lime", ParseHexColor("#00FF00"));
  rgbColors.Add("olive", ParseHexColor("#808000"));
  rgbColors.Add("yellow", CreateColor(255, 255, 0));
  rgbColors.Add("navy", ParseHexColor("#000080"));
  rgbColors.Add("blue", CreateColor(0, 0, 255));
  rgbColors.Add("teal", ParseHexColor("#008080"));
  rgbColors.Add("aqua", ParseHexColor("#00FFFF"));
  rgbColors.Add("lightGray", CreateColor(192, 192, 192));
  rgbColors.Add("darkGray", CreateColor(64, 64, 64));
  rgbColors.Add("pink", CreateColor(255, 175, 175));
  rgbColors.Add("orange", CreateColor(255, 200, 0));
  rgbColors.Add("magenta", CreateColor(255, 0, 255));
  rgbColors.Add("cyan", CreateColor(0, 255, 255));

  // These three names are the only ones the CMYK name path resolves; each string starts with a
  // space, so red becomes " 0 1 1 0".
  cmykColors.Add("black", FormatCmyk(1, 1, 1, 1));
  cmykColors.Add("red", FormatCmyk(0, 1, 1, 0));
  cmykColors.Add("blue", FormatCmyk(0.7F, 1, 0, 0));
 }

 /// <summary>
 /// Keeps the 0-255 components for level adjustment and caches the 0-1 operand string, so a named
 /// colour at level 0 is written without recomputation.
 /// </summary>
 private static RgbColor CreateColor(float r, float g, float b)
 {
  RgbColor c = new RgbColor();
  c.Red = r;
  c.Green = g;
  c.Blue = b;
  c.Spec = FormatRgb(r, g, b);
  return c;
 }

 /// <summary>
 /// Divides each 0-255 component by 255 and puts a space before each one, using the invariant
 /// culture so the decimal separator stays a dot. Example: (255, 0, 0) gives " 1 0 0", and #C0C0C0
 /// gives about 0.753 for each component.
 /// </summary>
 private static string FormatRgb(float r, float g, float b)
 {
  StringBuilder sb = new StringBuilder();
  System.String rs = System.Convert.ToString(r / 255, Formats.InvariantCulture);
  System.String gs = System.Convert.ToString(g / 255, Formats.InvariantCulture);
  System.String bs = System.Convert.ToString(b / 255, Formats.InvariantCulture);
  sb.AppendFormat( " ").Append( rs).Append(
   " ").Append( gs).Append(
   " ").Append( bs);
  return sb.ToString();
 }
 
 /// <summary>
 /// Writes the 0-1 CMYK values as given, without scaling, each preceded by a space.
 /// </summary>
 private static string FormatCmyk(float c, float m, float y, float k)
 {
  System.String cs = System.Convert.ToString(c, Formats.InvariantCulture);
  System.String ms = System.Convert.ToString(m, Formats.InvariantCulture);
  System.String ys = System.Convert.ToString(y, Formats.InvariantCulture);
  System.String ks = System.Convert.ToString(k, Formats.InvariantCulture);
  StringBuilder sb = new StringBuilder();
  sb.Append(" ").Append(cs).Append(
   " ").Append(ms).Append(
   " ").Append(ys).Append(
   " ").Append(ks);
  return sb.ToString();
 }
 
 /// <summary>
 /// Expects #rrggbb and reads the two hex digits at offsets 1, 3 and 5; a shorter string makes
 /// Substring throw.
 /// </summary>
 private static RgbColor ParseHexColor(System.String s)
 {
  float r = System.Convert.ToInt32(s.Substring(1, 2), 16);
  float g = System.Convert.ToInt32(s.Substring(3, 2), 16);
  float b = System.Convert.ToInt32(s.Substring(5, 2), 16);
  return CreateColor(r, g, b);
 }

 /// <summary>
 /// Parses like ParseHexColor but returns only the operand string.
 /// </summary>
 private static string FormatHexColor(System.String s)
 {
  float r = System.Convert.ToInt32(s.Substring(1, 2), 16);
  float g = System.Convert.ToInt32(s.Substring(3, 2), 16);
  float b = System.Convert.ToInt32(s.Substring(5, 2), 16);
  return FormatRgb(r, g, b);
 }

 /// <summary>
 /// Handles rgb-icc(...) through its explicit rgb or cmyk arguments and handles any other value by
 /// name in cmykColors. The rgb-icc branch returns without output or warning when there are fewer
 /// than five parts or when the form is neither rgb nor a complete cmyk; the name branch logs a
 /// warning for an unknown name.
 /// </summary>
 private static void WriteCmykColor(RenderContext rc, ColorValue p, System.Byte[] operatorBytes)
 {
  string run = p.GetValue();
  p.GetLevel();
  if (run.StartsWith("rgb-icc("))
  {
   char[] l = {
      ',',
      '(',
      ')'
     };
   // Splitting on commas and both parentheses turns rgb-icc(1,0,0,cmyk,0,1,1,0) into rgb-icc, the
   // three fallback numbers, the form name at index 4, the four CMYK values at 5 to 8, and a
   // trailing empty part.
   String[] les = run.Split(l);
   if ((les != null) && (les.Length >= 5) && ("rgb-icc".Equals(les[0])))
   {
    for (int index = 0; index < les.Length; index++)
    {
     les[index] = les[index].Trim();
    }
    String t = les[4];
    // In the rgb form the three numbers are scaled from 0-255 to 0-1 before they are written.
    if ("rgb".Equals(t))
    {
     float r = 0;
     float g = 0;
     float b = 0;
     try
     {
      r = System.Convert.ToSingle(les[1], Formats.InvariantCulture);
      g = System.Convert.ToSingle(les[2], Formats.InvariantCulture);
      b = System.Convert.ToSingle(les[3], Formats.InvariantCulture);
     }
     catch (System.Exception eX)
     {
      Logger.getLogger().warning(
        "Cannot convert " + p.GetValue() + " to a color CMYK, using red");
      // After a parse failure r becomes 256, while g and b keep any value parsed before the
      // failure and are otherwise 0.
      r = 256;
     }

     rc._2();
     _871._2(rc, r / 255.0F);
     rc._2();
     _871._2(rc, g / 255.0F);
     rc._2();
     _871._2(rc, b / 255.0F);
     rc._2();
     rc._1(operatorBytes);
    }
    else if (("cmyk".Equals(t)) && (les.Length >= 9))
    {
     // The cmyk form needs all four values, so it requires at least nine parts.
     float c = 0;
     float m = 0;
     float y = 0;
     float k = 0;
     try
     {
      c = System.Convert.ToSingle(les[5], Formats.InvariantCulture);
      m = System.Convert.ToSingle(les[6], Formats.InvariantCulture);
      y = System.Convert.ToSingle(les[7], Formats.InvariantCulture);
      k = System.Convert.ToSingle(les[8], Formats.InvariantCulture);
     }
     catch (System.Exception eX)
     {
      Logger.getLogger().warning(
        "Cannot convert " + p.GetValue() + " to a color CMYK, using red");
      // If the values cannot be parsed, the four values fall back to 0 1 1 0.
      c = 0;
      m = 1;
      y = 1;
      k = 0;
     }

     rc._2();
     _871._2(rc, c);
     rc._2();
     _871._2(rc, m);
     rc._2();
     _871._2(rc, y);
     rc._2();
     _871._2(rc, k);
     rc._2();
     rc._1(operatorBytes);
    }
    else
    {
     return;
    }
   }
   else
   {
    return;
   }
  }
  else
  {
   // A named CMYK colour writes the cached string, then a space, then the operator.
   string S = cmykColors.getString(p.GetValue());
   if (S != null)
   {
    rc._1(S)._1(" ")._1(operatorBytes);
    return;
   }
   else
   {
    Logger.getLogger().warning(
     "the color '" + p.GetValue()
     + "' is not a valid CMYK color ");
   }
  }
 }

 /// <summary>
 /// A null value or null text writes nothing. The value is first normalised to #rrggbb or rgb(...)
 /// and then parsed; anything else is looked up by name in rgbColors, and an unknown name only logs
 /// a warning.
 /// </summary>
 private static void WriteRgbColor(RenderContext rc, ColorValue p, System.Byte[] operatorBytes)
 {
  if (p == null)
  {
   return;
  }
  System.String C = p.GetValue();
  System.Int16 s = p.GetLevel();
  if (C == null)
  {
   return;
  }
  // "#rgb" stands for "#rrggbb"; rgb-icc() is written by its sRGB fallback.
  if (C.Length == 4 && C[0] == '#')
  {
   // Example: #f0c becomes #ff00cc.
   C = new String(new char[] { '#', C[1], C[1], C[2], C[2], C[3], C[3] });
  }
  else if (C.StartsWith("rgb-icc("))
  {
   // Splitting rgb-icc(255,0,0,...) on commas and opening parentheses puts the fallback numbers at
   // indexes 1 to 3, and these become rgb(255,0,0) for the rgb( branch below.
   String[] f = C.Split(',', '(');
   if (f.Length >= 4)
   {
    C = "rgb(" + f[1].Trim() + "," + f[2].Trim() + "," + f[3].Trim() + ")";
   }
  }
  // Needs at least seven characters; a longer value is read by its first six hex digits only.
  if ((C[0] == '#') && (C.Length >= 7))
  {
   float r = 0;
   float g = 0;
   float b = 0;
   try
   {
    r = System.Convert.ToInt32(C.Substring(1, 2), 16);
    g = System.Convert.ToInt32(C.Substring(3, 2), 16);
    b = System.Convert.ToInt32(C.Substring(5, 2), 16);
   }
   catch (System.Exception eX)
   {
    Logger.getLogger().warning(
      "Cannot convert " + C + " to a color, using red");
    r = 256;
   }

   
   // A positive level divides each component by 0.35, capped at 256, and a negative level
   // multiplies by 0.35. Example: 100 becomes about 286, is capped at 256 and is written as about
   // 1.004; with a negative level it becomes 35, written as about 0.137.
   if(s>0) {
    r = System.Math.Min(256, r/0.35F);
    g = System.Math.Min(256, g/0.35F);
    b = System.Math.Min(256, b/0.35F);
   } else if(s<0) {
    r = System.Math.Max(0, r*0.35F);
    g = System.Math.Max(0, g*0.35F);
    b = System.Math.Max(0, b*0.35F);
   }
   
   rc._2();
   _871._2(
     rc,
     r / 255.0F,
     xslfo.UserAgent.DecimalsOnRGBColor);
   rc._2();
   _871._2(
     rc,
     g / 255.0F,
     xslfo.UserAgent.DecimalsOnRGBColor);
   rc._2();
   _871._2(
     rc,
     b / 255.0F,
     xslfo.UserAgent.DecimalsOnRGBColor);
   rc._2();
   rc._1(operatorBytes);
  }
  else if (C.StartsWith("rgb(")) {
    // Drops the prefix and the last character: rgb(10,20,30) has length 13, so Substring(4, 8)
    // gives 10,20,30.
    int R = C.Length;
    int t = "rgb(".Length;
    String z = C.Substring(t, R - 5);
    System.String[] y = z.Split(',');
    if (y.Length != 3) {
     Logger.getLogger().warning(
      "the color '" + p.GetValue()
      + "' is not a valid RGB color ");
     return;
    }
    // An exception raised while writing is caught here and discarded without a log entry.
    try {
     float r = 0;
     float g = 0;
     float b = 0;
     try
     {
      // Each component must be a decimal integer; a fractional or percentage component takes the
      // fallback below.
      r = System.Convert.ToInt32(y[0]);
      g = System.Convert.ToInt32(y[1]);
      b = System.Convert.ToInt32(y[2]);
     }
     catch (System.Exception eX)
     {
      Logger.getLogger().warning(
        "Cannot convert " + C + " to a color, using red");
      r = 256;
     }     

    if(s>0) {
     r = System.Math.Min(256, r/0.35F);
     g = System.Math.Min(256, g/0.35F);
     b = System.Math.Min(256, b/0.35F);
    } else if(s<0) {
     r = System.Math.Max(0, r*0.35F);
     g = System.Math.Max(0, g*0.35F);
     b = System.Math.Max(0, b*0.35F);
    }

     rc._2();
     _871._2(
       rc,
       r / 255.0F,
       xslfo.UserAgent.DecimalsOnRGBColor);
     rc._2();
     _871._2(
       rc,
       g / 255.0F,
       xslfo.UserAgent.DecimalsOnRGBColor);
     rc._2();
     _871._2(
       rc,
       b / 255.0F,
       xslfo.UserAgent.DecimalsOnRGBColor);
     rc._2();
     rc._1(operatorBytes);
    }
    catch (System.Exception eX)
    {
    }
  }
  else
  {
   RgbColor y = (RgbColor)rgbColors.getObject(p.GetValue());
   if (y != null)
   {
    // Level 0 writes the Spec cached by CreateColor; any other level recomputes from the stored
    // 0-255 components.
    if(s==0) {
     rc._1(y.Spec)._1(" ")._1(operatorBytes);
     return;
    }
    System.Single r=y.Red;
    System.Single g=y.Green;
    System.Single b=y.Blue;
    if(s>0) {
     r = System.Math.Min(256, r/0.35F);
     g = System.Math.Min(256, g/0.35F);
     b = System.Math.Min(256, b/0.35F);
    } else if(s<0) {
     r = System.Math.Max(0, r*0.35F);
     g = System.Math.Max(0, g*0.35F);
     b = System.Math.Max(0, b*0.35F);
    }

    rc._2();
    _871._2(rc, r / 255.0F);
    rc._2();
    _871._2(rc, g / 255.0F);
    rc._2();
    _871._2(rc, b / 255.0F);
    rc._2();
    rc._1(operatorBytes);
    return;
   }
   else
   {
    Logger.getLogger().warning(
     "the color '" + p.GetValue()
     + "' is not a valid RGB color ");
   }
  }
 }

 /// <summary>
 /// Returns the components of an rgb-icc(...) value: three 0-1 values for the rgb form, or the four
 /// values as given for the cmyk form. Any other value logs a warning and gives an empty list; a
 /// malformed rgb-icc value gives an empty list without a warning.
 /// </summary>
 private static ObjectList GetCmykComponents(ColorValue p)
 {
  ObjectList l = new ObjectList();
  
  System.String S = p.GetValue();
  p.GetLevel();
  if (S.StartsWith("rgb-icc("))
  {
   char[] le = {
      ',',
      '(',
      ')'
     };
   System.String[] les = S.Split(le);
   if ((les != null) && (les.Length >= 5) && ("rgb-icc".Equals(les[0])))
   {
    for (int i = 0; i < les.Length; i++)
    {
     les[i] = les[i].Trim();
    }
    String color = les[4];
    if ("rgb".Equals(color))
    {
     float r = 0;
     float g = 0;
     float b = 0;

     try
     {
      r = System.Convert.ToSingle(les[1], Formats.InvariantCulture);
      g = System.Convert.ToSingle(les[2], Formats.InvariantCulture);
      b = System.Convert.ToSingle(les[3], Formats.InvariantCulture);
     }
     catch (System.Exception eX)
     {
      Logger.getLogger().warning(
        "Cannot convert " + p.GetValue() + " to a color CMYK, using red");
      r = 256;
     }
     
     l.Add(r / 255.0F);
     l.Add(g / 255.0F);
     l.Add(b / 255.0F);
    }
    else if (("cmyk".Equals(color)) && (les.Length >= 9))
    {
     float c = 0;
     float m = 0;
     float y = 0;
     float k = 0;
     try
     {
      c = System.Convert.ToSingle(les[5], Formats.InvariantCulture);
      m = System.Convert.ToSingle(les[6], Formats.InvariantCulture);
      y = System.Convert.ToSingle(les[7], Formats.InvariantCulture);
      k = System.Convert.ToSingle(les[8], Formats.InvariantCulture);
     }
     catch (System.Exception eX)
     {
      Logger.getLogger().warning(
        "Cannot convert " + p.GetValue() + " to a color CMYK, using red");
      c = 0;
      m = 1;
      y = 1;
      k = 0;
     }
     
     l.Add(c);
     l.Add(m);
     l.Add(y);
     l.Add(k);
    }
   }
  } else {
   Logger.getLogger().warning(
     "the color '" + p.GetValue()
     + "' is not a valid CMYK color ");
  }
  
  return l;
 }

 /// <summary>
 /// Reads only #rrggbb and names from rgbColors, with the same level adjustment as WriteRgbColor;
 /// short #rgb, rgb(...) and rgb-icc(...) values fall through to the name lookup. A null input,
 /// null text or unknown name gives an empty list, and an unknown name also logs a warning.
 /// </summary>
 private static ObjectList GetRgbComponents(ColorValue p)
 {
  ObjectList l = new ObjectList();
  if (p == null)
  {
   return l;
  }
  System.String s = p.GetValue();
  System.Int16 t = p.GetLevel();
  if (s == null)
  {
   return l;
  }
  
  if ((s[0] == '#') && (s.Length >= 7))
  {
   float r = 0;
   float g = 0;
   float b = 0;

   try
   {
    r = System.Convert.ToInt32(s.Substring(1, 2), 16);
    g = System.Convert.ToInt32(s.Substring(3, 2), 16);
    b = System.Convert.ToInt32(s.Substring(5, 2), 16);
   }
   catch (System.Exception eX)
   {
    Logger.getLogger().warning(
      "Cannot convert " + s + " to a color, using red");
    r = 256;
   }

   if(t>0) {
    r = System.Math.Min(256, r/0.35F);
    g = System.Math.Min(256, g/0.35F);
    b = System.Math.Min(256, b/0.35F);
   } else if(t<0) {
    r = System.Math.Max(0, r*0.35F);
    g = System.Math.Max(0, g*0.35F);
    b = System.Math.Max(0, b*0.35F);
   }
   
   l._1(r / 255.0F);
   l._1(g / 255.0F);
   l._1(b / 255.0F);
  }
  else
  {
   RgbColor d = (RgbColor)rgbColors.getObject(p.GetValue());
   if (d != null)
   {
    System.Single r=d.Red;
    System.Single g=d.Green;
    System.Single b=d.Blue;
    if(t>0) {
     r = System.Math.Min(256, r/0.35F);
     g = System.Math.Min(256, g/0.35F);
     b = System.Math.Min(256, b/0.35F);
    } else if(t<0) {
     r = System.Math.Max(0, r*0.35F);
     g = System.Math.Max(0, g*0.35F);
     b = System.Math.Max(0, b*0.35F);
    }
    l._1(r / 255.0F);
    l._1(g / 255.0F);
    l._1(b / 255.0F);
   }
   else
   {
    Logger.getLogger().warning(
      "the color '" + p.GetValue()
      + "' is not a valid RGB color ");
   }
  }
  
  return l;
 }

 // the colour of an outline item (DestinationOutlineItem).
 /// <summary>
 /// The three 0-1 RGB components of a colour given as #rrggbb or by name; none when it is neither.
 /// </summary>
 public static ObjectList GetRgb(string color)
 {
  return GetRgbComponents(new ColorValue(color));
 }

 // the public entry of ColorWriter.
 /// <summary>
 /// Writes the colour operands and the operator: CMYK operands for the k/K operators, RGB
 /// operands otherwise.
 /// </summary>
 public static void Write(RenderContext rc, ColorValue color, System.Byte[] operatorBytes)
 {
  // A null colour or a null operator writes nothing.
  if (color == null || operatorBytes == null)
  {
   return;
  }
  // Only a one-byte operator k or K selects CMYK; RG, rg and any longer sequence go to RGB.
  if (operatorBytes.Length == 1 && (operatorBytes[0] == (byte)'k' || operatorBytes[0] == (byte)'K'))
  {
   WriteCmykColor(rc, color, operatorBytes);
  }
  else
  {
   WriteRgbColor(rc, color, operatorBytes);
  }
 }
}
