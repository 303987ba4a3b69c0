/*
 * Chooses the writer that turns each layout or PDF object into page output, by testing the
 * object's runtime type in a fixed order. WriteCollection feeds each element to WriteObject, which
 * asks GetWriter for a writer and calls its write method with the page. Four writers are shared
 * static instances, and the rest are built per call or obtained from a static _1 method.
 * GetImageWriter does the same for image objects but returns null instead of throwing when nothing
 * matches.
 */
using System.Collections;
using torbera.util;
using torbera.logging;

internal class ObjectWriterFactory
{
    /// <summary>
    /// These four instances are reused for every matching object on every page.
    /// </summary>
    private static readonly ObjectWriter defaultWriter = new DefaultWriter();
    private static readonly ObjectWriter textWriter = new PageTextWriter();
    private static readonly ObjectWriter lineWriter = new LineWriter();
    private static readonly ObjectWriter imageWriter = new ImageWriter();

    private ObjectWriterFactory()
    {
    }

    public static void WriteObject(PdfPage page, object obj)
    {
        if (obj == null)
        {
            return;
        }
        ObjectWriter writer = GetWriter(obj);
        if (writer != null)
        {
            writer.write(page, obj);
        }
    }

    public static void WriteCollection(PdfPage page, ICollection collection)
    {
        if (collection == null || collection.Count == 0)
        {
            return;
        }
        // Each element is cast to Area, so an element of another type throws InvalidCastException
        // rather than being skipped; null elements pass the cast and WriteObject ignores them.
        foreach (Area t in collection)
        {
            WriteObject(page, t);
        }
    }

    /// <summary>
    /// The first matching test wins, so an object that is an instance of two tested types gets the
    /// writer of the earlier test; reordering these checks changes which writer runs.
    /// </summary>
    public static ObjectWriter GetWriter(object obj)
    {
        if (obj is PageBreakMarker)
        {
            return new SequenceWriter();
        }
        if (obj is Table)
        {
            return new PageWriter();
        }
        if (obj is TableBody)
        {
            return new TableBodyWriter();
        }
        if (obj is TableCell)
        {
            return TableCellWriter._1();
        }
        if (obj is LineBlock)
        {
            return BoxWriter._1();
        }
        if (obj is LineSet)
        {
            return ListWriter._1();
        }
        if (obj is TableRow)
        {
            return _766._1();
        }
        if (obj is _595)
        {
            return new _770();
        }
        if (obj is BorderSink)
        {
            return new _783();
        }
        if (obj is _852)
        {
            return new _794();
        }
        if (obj is _821)
        {
            return new _784();
        }
        if (obj is _275)
        {
            return _785._1();
        }
        if (obj is _258)
        {
            return new _788();
        }
        if (obj is _259)
        {
            return new _789();
        }
        if (obj is InlineSequence)
        {
            return _778._1();
        }
        // Area2 subtypes are tested inside this block, and the last inner test catches any other
        // Area2 and gives it the shared default writer, so no Area2 reaches the PdfText or PdfFont
        // tests.
        if (obj is Area2)
        {
            if (obj is PdfStream)
            {
                return new StreamWriter();
            }
            if (obj is TextObject)
            {
                return textWriter;
            }
            if (obj is PdfNumber)
            {
                return lineWriter;
            }
            if (obj is LeaderArea)
            {
                return new ArrayWriter();
            }
            if (obj is WordBox)
            {
                return new WordWriter();
            }
            if (obj is PdfName)
            {
                return imageWriter;
            }
            if (obj is Area2)
            {
                return defaultWriter;
            }
        }
        if (obj is PdfText)
        {
            return TextWriter._1();
        }
        if (obj is PdfFont)
        {
            return TextWriter._1();
        }
        // An object matching none of the tests throws here instead of being skipped.
        throw new torbera.exceptions.TORBERAException("no writer for " + obj.GetType().Name);
    }

    public static ImageSerializer GetImageWriter(ImageObject image)
    {
        if (image is BitmapImage)
        {
            return new BitmapWriter();
        }
        if (image is PngHeader)
        {
            return new PngInfoWriter();
        }
        if (image is JpegImageData)
        {
            return new JpegImageWriter();
        }
        if (image is ImageBox)
        {
            return new PngImageWriter();
        }
        if (image is RawImage)
        {
            return new RawImageWriter();
        }
        // Unknown image types get null, so callers have to check the result before serializing.
        return null;
    }
}
