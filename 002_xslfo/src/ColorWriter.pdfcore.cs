/**
 * the public entry of ColorWriter.
 */
partial class ColorWriter
{
 /// <summary>
 /// Writes the colour operands and the operator: CMYK operands for the k/K operators, RGB
 /// operands otherwise.
 /// </summary>
 public static void Write(RenderContext rc, ColorValue color, System.Byte[] operatorBytes)
 {
  if (color == null || operatorBytes == null)
  {
   return;
  }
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
