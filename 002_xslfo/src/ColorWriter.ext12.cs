/**
 * the colour of an outline item (DestinationOutlineItem).
 */
partial class ColorWriter
{
 /// <summary>
 /// The three 0-1 RGB components of a colour given as #rrggbb or by name; none when it is neither.
 /// </summary>
 public static ObjectList GetRgb(string color)
 {
  return GetRgbComponents(new ColorValue(color));
 }
}
