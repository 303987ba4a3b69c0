/*
 * Holds PDF content-stream operators as static byte arrays that the static constructor builds
 * once. Four abstract getters let a subclass choose the gray and colour operator bytes for fill
 * and stroke.
 */
using System;

abstract class PdfOperatorSet
{
 public abstract System.Byte[] getSetNonStrokingGrayBytes();

 public abstract System.Byte[] getSetStrokingGrayBytes();

 public abstract System.Byte[] getSetNonStrokingColorBytes();

 public abstract System.Byte[] getSetStrokingColorBytes();

 /// <summary>
 /// readonly stops the fields from being reassigned but not the array elements from changing, and
 /// each array is shared by every user of the class.
 /// </summary>
 public static readonly System.Byte[] BeginTextBytes;
 public static readonly System.Byte[] EndTextBytes;
 public static readonly System.Byte[] EmptyBytes;
 public static readonly System.Byte[] SpaceBytes;
 public static readonly System.Byte[] PercentBytes;
 public static readonly System.Byte[] ClipWBytes;
 public static readonly System.Byte[] ClipWnBytes;
 public static readonly System.Byte[] EndPathBytes;
 public static readonly System.Byte[] ClosePathBytes;
 public static readonly System.Byte[] IdentityMatrixBytes;
 public static readonly System.Byte[] FlippedMatrixBytes;
 public static readonly System.Byte[] TextLeadingBytes;
 public static readonly System.Byte[] TextMoveBytes;
 public static readonly System.Byte[] TextArrayBytes;
 public static readonly System.Byte[] ShowTextBytes;
 public static readonly System.Byte[] TextRenderBytes;
 public static readonly System.Byte[] LineWidthBytes;
 public static readonly System.Byte[] TextScaleBytes;
 public static readonly System.Byte[] CharSpacingBytes;
 public static readonly System.Byte[] WordSpacingBytes;
 public static readonly System.Byte[] TextRiseBytes;
 public static readonly System.Byte[] MoveToBytes;
 public static readonly System.Byte[] LineToBytes;
 public static readonly System.Byte[] CurveToBytes;
 public static readonly System.Byte[] StrokeBytes;
 public static readonly System.Byte[] CloseStrokeBytes;
 public static readonly System.Byte[] RectangleBytes;
 public static readonly System.Byte[] FillBytes;
 public static readonly System.Byte[] EvenOddFillBytes;
 public static readonly System.Byte[] SaveStateBytes;
 public static readonly System.Byte[] RestoreStateBytes;
 public static readonly System.Byte[] DoXObjectBytes;
 public static readonly System.Byte[] ConcatMatrixBytes;
 public static readonly System.Byte[] TextMatrixBytes;
 public static readonly System.Byte[] SetFontBytes;
 public static readonly System.Byte[] NonStrokingGrayBytes;
 public static readonly System.Byte[] StrokingGrayBytes;
 public static readonly System.Byte[] StrokingRgbBytes;
 public static readonly System.Byte[] NonStrokingRgbBytes;
 public static readonly System.Byte[] NonStrokingCmykBytes;
 public static readonly System.Byte[] StrokingCmykBytes;
 
 static PdfOperatorSet()
 {
  // Some strings carry their own spacing: EndTextBytes starts with a space and ends with a line
  // break, and TextArrayBytes and RestoreStateBytes also end with a line break.
  BeginTextBytes = Formats._1("BT");
  EndTextBytes = Formats._1(" ET\n");
  EmptyBytes = new Byte[0];
  SpaceBytes = Formats._1(" ");
  PercentBytes = Formats._1("%");
  ClipWBytes = Formats._1("W");
  // ClipWnBytes joins the clip and end-path operators in one value, whereas ClipWBytes and
  // EndPathBytes hold one operator each.
  ClipWnBytes = Formats._1("W n");
  EndPathBytes = Formats._1("n");
  ClosePathBytes = Formats._1("h");
  // The two matrix values hold four numbers and no operator.
  IdentityMatrixBytes = Formats._1("1 0 0 1");
  FlippedMatrixBytes = Formats._1("1 0 0 -1");
  TextLeadingBytes = Formats._1("TL");
  TextMoveBytes = Formats._1("Td");
  TextArrayBytes = Formats._1("TJ\n");
  ShowTextBytes = Formats._1("Tj");
  // TextRenderBytes includes the operand 1 together with the Tr operator.
  TextRenderBytes = Formats._1("1 Tr");
  LineWidthBytes = Formats._1("w");
  TextScaleBytes = Formats._1("Tz");
  CharSpacingBytes = Formats._1("Tc");
  WordSpacingBytes = Formats._1("Tw");
  TextRiseBytes = Formats._1("Ts");
  // Path construction operators for move, line and curve; RectangleBytes adds a rectangle, and S,
  // s, f and f* paint the path.
  MoveToBytes = Formats._1("m");
  LineToBytes = Formats._1("l");
  CurveToBytes = Formats._1("c");
  StrokeBytes = Formats._1("S");
  CloseStrokeBytes = Formats._1("s");
  RectangleBytes = Formats._1("re");
  FillBytes = Formats._1("f");
  EvenOddFillBytes = Formats._1("f*");
  SaveStateBytes = Formats._1("q");
  RestoreStateBytes = Formats._1("Q\n");
  DoXObjectBytes = Formats._1("Do");
  ConcatMatrixBytes = Formats._1("cm");
  TextMatrixBytes = Formats._1("Tm");
  SetFontBytes = Formats._1("Tf");
  // The lowercase operators set the fill colour and the uppercase ones set the stroke colour: g
  // and G for gray, rg and RG for RGB, k and K for CMYK.
  NonStrokingGrayBytes = Formats._1("g");
  StrokingGrayBytes = Formats._1("G");
  StrokingRgbBytes = Formats._1("RG");
  NonStrokingRgbBytes = Formats._1("rg");
  NonStrokingCmykBytes = Formats._1("k");
  StrokingCmykBytes = Formats._1("K");
 }
}
