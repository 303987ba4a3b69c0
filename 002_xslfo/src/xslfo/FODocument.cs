/*
 * Public facade that forwards each call to the single PdfDocument it creates. The generate
 * overloads take file names, a ready document stream, or XML plus XSL streams with optional XSLT
 * parameters, and the overloads without closeOutputStream pass true. Named images, base URIs,
 * network credentials and the page count go straight through.
 */
using System;
using System.IO;
using System.Collections;

namespace xslfo
{
 public class FODocument : IRenderableDocument
 {
  public void generate(System.String templateFileName, System.String pdfFileName)
  {
   wa.RenderFiles(templateFileName, pdfFileName);
  }

  public void generate(System.IO.Stream documentStream, System.IO.Stream PDFStream, System.Boolean closeOutputStream)
  {
   wa.RenderStreamPair(documentStream, PDFStream, closeOutputStream);
  }

  public void generate(System.IO.Stream documentStream, System.IO.Stream PDFStream)
  {
   wa.RenderStreamPair(documentStream, PDFStream, true);
  }

  public void generate(System.IO.Stream xml, System.IO.Stream xsl, System.IO.Stream pdf)
  {
   wa.RenderWithOutput(xml, xsl, pdf, true);
  }

  public void generate(System.IO.Stream xml, System.IO.Stream xsl, System.IO.Stream pdf, System.Collections.Hashtable xsltParams)
  {
   wa.RenderWithParameters(xml, xsl, pdf, true, xsltParams);
  }

  public void generate(System.IO.Stream xml, System.IO.Stream xsl, System.IO.Stream pdf, System.Boolean closeOutputStream)
  {
   wa.RenderWithOutput(xml, xsl, pdf, closeOutputStream);
  }

  public void generate(System.IO.Stream xml, System.IO.Stream xsl, System.IO.Stream pdf, System.Boolean closeOutputStream, System.Collections.Hashtable xsltParams)
  {
   wa.RenderWithParameters(xml, xsl, pdf, closeOutputStream, xsltParams);
  }

  public void setBaseURI_XML(System.String value)
  {
   wa.setBaseURI_XML(value);
  }

  public void setBaseURI_XSL(System.String value)
  {
   wa.setBaseURI_XSL(value);
  }

  public void addNamedImage(System.String key, System.IO.Stream stream)
  {
   // A null key or stream is logged as severe, but the call still goes through to the PdfDocument.
   if (key == null || (System.Object)stream == null)
   {
    torbera.logging.Logger.getLogger().severe(
     "cannot call addNamedImage with null key or stream");
   }
   wa.AddNamedImage(key, stream);
  }

  public void addNamedImage(System.String key, System.Byte[] bytes)
  {
   if (key == null || bytes == null)
   {
    torbera.logging.Logger.getLogger().severe(
     "cannot call addNamedImage with null key or stream");
   }
   wa.AddNamedImageBytes(key, bytes);
  }

  internal System.Byte[] GetNamedImage(System.String key)
  {
   // A null key returns null without asking the PdfDocument.
   if (key == null)
   {
    return null;
   }
   return wa.GetNamedImage(key);
  }

  public int getPageCount()
  {
   return wa.getPageCount();
  }

  public void setNetworkCredentials(string prefix, string username, string password, string domain)
  {
   // The four values are passed to SetDocumentInfo in the same order.
   wa.SetDocumentInfo(prefix, username, password, domain);
  }

  /// <summary>
  /// Created together with the facade and not reassigned in this class, so one FODocument keeps one
  /// renderer state across calls.
  /// </summary>
  private PdfDocument wa = new PdfDocument();
 }
}
