using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using torbera.exceptions;
using torbera.logging;
using xslfo;
using xslfo.collections;
using System.Collections;
using System.Security.Policy;

class PdfDocument : DocumentBase, IRenderableDocument
{
	/**
	 * maps lower-cased image names to the image bytes registered through the API
	 */
	private GenericMap nameToHashMap = new GenericMap();
	/**
	 * flow items added through the API
	 */
	private ObjectList allImageData = new ObjectList();
	protected PdfFile pdfFile = new PdfFile();
	/**
	 * this maps page-master names to actual page masters
	 */
	private GenericMap pageMasterMap = new GenericMap();
	/**
	 * Zero-arg constructor - calls superclass with a new RenderingFactory
	 * and a new DefaultManager
	 */
	public PdfDocument() : base(new RenderingFactory(), new DefaultManager())
	{

	}
	public PdfDocument(ResourceManager manager) : base(new RenderingFactory(), manager)
	{

	}
	/**
	 * Sets the base URI of the XML - to be used if XSLT using it to pull in
	 * additional resources
	 * @param stream - the incoming FO or XML document stream
	 */
	private void SetXmlBaseFromStream(Stream stream)
	{
		if (stream == null) return;
		// Stays true only for a non-FileStream; then the xml-file-name property, if set, supplies
		// the base directory.
		bool isFileStream = true;
		if (stream is FileStream)
		{
			FileStream fs = (FileStream)stream;
			SetBaseURI(fs.Name, false);
			isFileStream = false;
		}
		if (isFileStream)
		{
			// check to see if the render context has xml-file-name - this may be a URL or filepath
			RenderContext rc = GetDocumentContext();
			if (rc != null)
			{
				string s = (string)rc.getProperty("xml-file-name");

				if (s != null)
				{
					// A plain file path becomes a URI before its directory is taken.
					if (!PathUtil.IsURI(s))
					{
						s = PathUtil.AsURI(s);
					}
					s = PathUtil.GetDirectoryPath(s);
					SetBaseURI(s, false);
				}
			}
		}
	}

	/**
	 * Sets the base URI of the XSLT
	 * @param stream - the incoming XSLT document stream
	 */
	private void SetXslBaseFromStream(Stream stream)
	{
		if (stream == null) return;
		if (stream is FileStream)
		{
			FileStream fs = (FileStream)stream;
			SetCSBaseURI(fs.Name, false);
		}
	}
	/**
	 * @param stream_XML an input stream containing the FO data
	 * @param stream_PDF is the target stream to be used for byte output
	 * @param closeStream
	 */
	private void RenderStreams(Stream stream_XML, Stream stream_PDF, bool closeStream)
	{
		SetXmlBaseFromStream(stream_XML);
		RenderXml(stream_XML, null, stream_PDF, closeStream, null);
	}

	/**
	 * Renders an XML file to a PDF file, recording the XML file name so that
	 * entities are resolved against the XML file rather than the current directory.
	 */
	public void RenderFiles(String xsl_file_name, String pdf_file_name)
	{
		RenderContext rc = GetDocumentContext();
		if (rc != null)
		{
			// The name is recorded as xml-file-name before rendering; the using blocks close both
			// files even if rendering throws.
			rc.addProperty("xml-file-name", xsl_file_name);
		}

		SetBaseURI(xsl_file_name);
		Stream stream_XML = new FileStream(xsl_file_name, FileMode.Open, FileAccess.Read);
		using (stream_XML)
		{ 
			Stream stream_pdf = new FileStream(pdf_file_name, FileMode.Create, FileAccess.Write);
			using (stream_pdf)
			{
				RenderStreams(stream_XML, stream_pdf, true);
			}
		}
	}

	public void RenderStreamPair(Stream stream_XML, Stream stream_PDF, bool closeStream)
	{
		RenderStreams(stream_XML, stream_PDF, closeStream);
	}


	/**
	 *
	 * @param stream_XML
	 * @param stream_XSLT
	 * @param stream_PDF
	 * @param closeStream
	 */
	public void RenderWithOutput(
		Stream stream_XML,
		Stream stream_XSLT,
		Stream stream_PDF,
		bool closeStream)
	{
		RenderXml(stream_XML, stream_XSLT, stream_PDF, closeStream, null);
	}

	/**
   * Public for api - XSLT to save as
   * @param stream_XML an input stream containing the FO data
   * @param stream_XSL is the optional XSLT - can be null
   * @param stream_PDF is the target stream to be used for byte output
   * @param closeStream
   * @param xsltParameters Hashtable of xslt parameters to send to processor.
   */
	public void RenderWithParameters(
		Stream stream_XML,
		Stream stream_XSLT,
		Stream stream_PDF,
		bool closeStream,
		Hashtable xsltParameters)
	{
		RenderXml(stream_XML, stream_XSLT, stream_PDF, closeStream, xsltParameters);
	}

	/**
	 *  Adds a page master; a second page master with the same name is an error
	 * @param master the master to add to our collection
	 */
	internal void AddPageMaster(PageMaster master)
	{
		// Page masters and definitions share one map, so a name used by either blocks the other.
		// Here a duplicate throws, while AddPageMasterChecked logs it and keeps the first.
		if (pageMasterMap[master.GetName()] != null)
		{
			throw new TORBERAException("attempted to add two Page Masters with same name");
		}
		pageMasterMap[master.GetName()] = master;
	}
	/**
	 *  Adds a page master definition; a second one with the same name is logged and ignored
	 * @param master
	 */
	internal void AddPageMasterChecked(PageMasterDefinition master)
	{
		if (pageMasterMap[master.GetName()] != null)
		{
			Logger.getLogger().severe("attempted to add two Page Masters with same name '" + master.GetName() + "'");
			return;
		}
		pageMasterMap[master.GetName()] = master;
	}
	/**
   * Finishes rendering and closes the PDF file
   */
	public override void render()
	{
		pdfFile.endPDFFile();
	}
	/**
	 * Initializes the PDF file for the document's render context.
	 */
	public override void initialiseRenderer()
	{
		pdfFile.Initialise(GetDocumentContext());
	}

	/**
	 * @return the PDF file being written
	 */
	public PdfFile GetPdfFile()
	{
		return pdfFile;
	}

	/**
   * @return PageMasters
   */
	public GenericMap GetPageMasters()
	{
		return pageMasterMap;
	}

	public void OutputStaticsOnPage(LayoutContext handler)
	{
		PageContext layoutManager = GetDocumentContext().GetPageContext();
		layoutManager.outputStaticsOnPageWithNoFlows(handler);
	}

	public void ApplyPageSettings(LayoutContext handler, Block sequence)
	{
		// A null block leaves the context as it was; otherwise the block is set before the layout
		// context.
		if (sequence == null) return;
		RenderContext rc = GetDocumentContext();
		rc.SetCurrentBlock(sequence);
		rc.SetLayoutContext(handler);
	}

	/**
	 * Helper method to support common code
	 * @param stream_XML an input stream containing the FO data
	 * @param stream_XSL is the optional XSLT - can be null
	 * @param stream_PDF is the target stream to be used for byte output
	 * @param closeStream
	 * @param xsltParameters Hashtable of xslt parameters to send to processor.
	 */
	private void RenderXml(
		Stream stream_XML,
		Stream stream_XSL,
		Stream stream_PDF,
		bool closeStream,
		Hashtable xsltParameters)
	{
		// Bases are taken from the streams only when the user agent has none, so explicitly set
		// bases take precedence.
		if (ConfigFlags.IsNullOrEmpty(UserAgent.BaseURI_XML))
		{
			SetXmlBaseFromStream(stream_XML);
		}
		if (ConfigFlags.IsNullOrEmpty(UserAgent.BaseURI_XSL))
		{
			SetXslBaseFromStream(stream_XSL);
		}

		RenderContext rc = GetDocumentContext();
		rc.setDestinationStream(stream_PDF);
		PageContext lm = GetRenderingContext().GetPageContext();
		ContentBuilder saxProducer;
		if (stream_XSL == null)
		{
			saxProducer = new ContentBuilder(this, stream_XML);
		}
		else
		{
			Logger.getLogger().info("doing XSLT transform");

			try
			{
				XmlDocument stylesheet = new XmlDocument();
				XmlDocument input = new XmlDocument();
				// else the blanks of xsl:text are lost
				stylesheet.PreserveWhitespace = true;

				XslTransform transform = new XslTransform();

				XsltArgumentList args = new XsltArgumentList();

				if (xsltParameters != null && xsltParameters.Count > 0)
				{
					foreach (DictionaryEntry entry in xsltParameters)
					{
						Logger.getLogger().info("[" + entry.Key + "]=[" + entry.Value + "]");

						// Each parameter goes in with an empty namespace URI; a non-string key
						// throws and is caught below as a failed transform.
						args.AddParam((string)entry.Key, "", entry.Value);
					}
				}
				ObjectList baseURI_XML = GetXmlBaseUris();
				string baseURI_XSL = GetXslBaseUri();
				System.Xml.XmlResolver resolver = new BaseUriResolver(baseURI_XML, baseURI_XSL);

				Evidence evidence = typeof(bool).Assembly.Evidence;

				// Set before Load so entities in the input resolve against the stored XML and XSL
				// bases.
				input.XmlResolver = resolver;

				stylesheet.Load(stream_XSL);
				input.Load(stream_XML);

				transform.Load(stylesheet, resolver, evidence);
				// The FO result is buffered whole in memory and then handed to the content
				// builder.
				Stream pipedFOStream = new MemoryStream();

				transform.Transform(input, args, pipedFOStream, resolver);

				saxProducer = new ContentBuilder(this, pipedFOStream);

				Logger.getLogger().info("XSLT transform completed");
			}
			catch (XmlException xException)
			{
				// Any failure is logged, the output closed when closeStream is set, and the method
				// returns without rendering or rethrowing.
				Logger.getLogger().severe("XSLT Transformation failed " + xException.Message);
				if (closeStream) stream_PDF.Close();
				return;
			}
			catch (System.Xml.Xsl.XsltCompileException xslException)
			{
				Logger.getLogger().severe("XSLT Transformation failed with System.Xml.Xsl.XsltCompileException"
					+ xslException.Message);
				// Compile errors log the full chain of inner exceptions.
				Exception ex = xslException.InnerException;

				while (ex != null)
				{
					Logger.getLogger().severe(ex.GetType().Name + " " + ex.Message);
					ex = ex.InnerException;
				}
		
				if (closeStream) stream_PDF.Close();
				return;
			}
			catch (Exception ex)
			{
				Logger.getLogger().severe("XSLT Transformation failed " + ex.Message);		
				if (closeStream) stream_PDF.Close();
				return;	
			}
		}
		lm.setSAXImpl(saxProducer.getContentHandler());
		saxProducer.start();
		// Rendering terminates before the output stream is closed; errors from closing are
		// ignored.
		rc.terminate();

		if (closeStream)
		{
			try
			{ 
				stream_PDF.Close();
			}
			catch (Exception)
			{
			}
		}
	}

	/**
   * Adds a flow item to the document.
   */
	public void AddFlowItem(FlowItem obj)
	{
		allImageData.Add(obj);
	}

	public ObjectList GetFlowList()
	{
		return allImageData;
	}

	/**
	 * public interface method to add image to image library
	 */
	public void AddNamedImage(String tag, Stream image)
	{
		if (tag == null || image == null)
		{
			Logger.getLogger().severe("cannot call addNamedImage with null key or stream");
			return;
		}
		byte[] image_data = null;
		// A MemoryStream is copied whole with ToArray regardless of its position. Other streams
		// are read from their current position in 64 KiB chunks until Read returns 0.
		if (image is MemoryStream)
		{
			MemoryStream ms = (MemoryStream)image;
			image_data = ms.ToArray();
		}
		else
		{
			int bytesRead = -1;
			int OUR_RANGE = 65536;

			MemoryStream ms = new MemoryStream();
			byte[] buffer = new byte[OUR_RANGE];
			bytesRead = image.Read(buffer, 0, OUR_RANGE);
			while (bytesRead > 0)
			{
				ms.Write(buffer, 0, bytesRead);
				bytesRead = image.Read(buffer, 0, OUR_RANGE);
			}

			image_data = ms.ToArray();
		}
		// Empty data is not stored, so an earlier image under the same name survives;
		// AddNamedImageBytes stores even an empty array.
		if (image_data != null && image_data.Length > 0)
		{
			nameToHashMap[tag.ToLower()] = image_data;
		}
	}

	/**
	 * image library interface method to add image bytes to library
	 * @param tag
	 * @param image_data
	 */
	public void AddNamedImageBytes(String tag, byte[] image_data)
	{
		if (tag == null || image_data == null)
		{
			Logger.getLogger().severe("cannot call addNamedImage with null key or stream");
			return;
		}
		// Lower-cased like GetNamedImage, so "Logo.PNG" and "logo.png" share one entry.
		nameToHashMap[tag.ToLower()] = image_data;
	}

	/**
	 * Internal API to get image library data
	 * @param imageURI
	 * @return null or byte[]
	 */
	internal byte[] GetNamedImage(String imageURI)
	{
		if (imageURI == null) return null;
		return (byte[])nameToHashMap[imageURI.ToLower()];
	}
	/**
	 * Public api to get a rough count of expected pages.
	 * @return
	 */
	public int getPageCount()
	{
		return GetExpectedPageCount();
	}

  /**
   * Public for api - XSLT to save as - used to pass in pre-loaded stylesheet to save
   * load/parse time
   * @param stream_XML an input stream containing the FO data
   * @param transform is the pre-loaded XSLT
   * @param stream_PDF is the target stream to be used for byte output
   * @param closeStream
   * @param xsltParameters Hashtable of xslt parameters to send to processor.
   */
	public void RenderWithStylesheet(
		Stream stream_XML,
		XslTransform transform,
		Stream stream_PDF,
		bool closeStream,
		Hashtable xsltParameters)
	{
		RenderWithTransform(stream_XML, transform, stream_PDF, closeStream, xsltParameters);
	}

	/**
   * Public for api - XSLT to save as - used to pass in pre-loaded stylesheet to save
   * load/parse time
   * @param stream_XML an input stream containing the FO data
   * @param transform is the pre-loaded XSLT
   * @param stream_PDF is the target stream to be used for byte output
   * @param closeStream
   */
	public void RenderWithStylesheetDefaults(
		Stream stream_XML,
		XslTransform transform,
		Stream stream_PDF,
		bool closeStream)
	{
		RenderWithTransform(stream_XML, transform, stream_PDF, closeStream, null);
	}

	/**
	 * Helper method to support common code for calls using pre-loaded XSLT
	 * stylesheets (XslTransform)
	 * @param stream_XML an input stream containing the FO data
	 * @param transform is the pre-loaded XSLT
	 * @param stream_PDF is the target stream to be used for byte output
	 * @param closeStream
	 * @param xsltParameters Hashtable of xslt parameters to send to processor.
	 */
	private void RenderWithTransform(
		Stream stream_XML,
		XslTransform transform,
		Stream stream_PDF,
		bool closeStream,
		Hashtable xsltParameters)
	{
		// A pre-loaded transform comes with no stylesheet stream, so only the XML base can be
		// derived here.
		if (ConfigFlags.IsNullOrEmpty(UserAgent.BaseURI_XML))
		{
			SetXmlBaseFromStream(stream_XML);
		}
		RenderContext rc = GetDocumentContext();
		rc.setDestinationStream(stream_PDF);
		PageContext lm = GetRenderingContext().GetPageContext();
		ContentBuilder saxProducer;

		Logger.getLogger().info("doing XSLT transform using pre-loaded stylesheet");

		try
		{
			XmlDocument input = new XmlDocument();

			XsltArgumentList args = new XsltArgumentList();

			if (xsltParameters != null && xsltParameters.Count > 0)
			{
				foreach (DictionaryEntry entry in xsltParameters)
				{
					Logger.getLogger().info("[" + entry.Key + "]=[" + entry.Value + "]");

					args.AddParam((string)entry.Key, "", entry.Value);
				}
			}
			ObjectList baseURI_XML = GetXmlBaseUris();
			string baseURI_XSL = GetXslBaseUri();
			System.Xml.XmlResolver resolver = new BaseUriResolver(baseURI_XML, baseURI_XSL);

			Evidence evidence = typeof(bool).Assembly.Evidence;

			input.XmlResolver = resolver;

			// The caller's transform is used as given and never reloaded here.
			input.Load(stream_XML);
			Stream pipedFOStream = new MemoryStream();

			transform.Transform(input, args, pipedFOStream, resolver);

			saxProducer = new ContentBuilder(this, pipedFOStream);

			Logger.getLogger().info("XSLT transform completed");
		}
		catch (XmlException xException)
		{
			Logger.getLogger().severe("XSLT Transformation failed " + xException.Message);
			if (closeStream) stream_PDF.Close();
			return;
		}
		catch (System.Xml.Xsl.XsltCompileException xslException)
		{
			Logger.getLogger().severe("XSLT Transformation failed with System.Xml.Xsl.XsltCompileException"
				+ xslException.Message);
			Exception ex = xslException.InnerException;

			while (ex != null)
			{
				Logger.getLogger().severe(ex.GetType().Name + " " + ex.Message);
				ex = ex.InnerException;
			}
			if (closeStream) stream_PDF.Close();
			return;
		}
		catch (Exception ex)
		{
			Logger.getLogger().severe("XSLT Transformation failed " + ex.Message);		
			if (closeStream) stream_PDF.Close();
			return;
			
		}
		lm.setSAXImpl(saxProducer.getContentHandler());
		saxProducer.start();
		rc.terminate();

		if (closeStream)
		{
			try
			{
				stream_PDF.Close();
			}
			catch (Exception)
			{
			}
		}
	}

	/**
   * Sets the network credentials used for URLs that start with the prefix (the first argument).
   * @param pdfDocumentName the URL prefix
   * @param pdfDocumentSubject the user name
   * @param pdfDocumentCreator the password
   * @param pdfPageNumberFormat the domain
   */
	public void SetDocumentInfo(String pdfDocumentName, String pdfDocumentSubject, String pdfDocumentCreator,
		String pdfPageNumberFormat)
	{
		RenderContext rc = GetDocumentContext();
		// Without a document context the values are dropped.
		if (rc != null)
		{

			rc.SetDocumentInfo(pdfDocumentName,
				pdfDocumentSubject,
				pdfDocumentCreator,
				pdfPageNumberFormat);
		}
	}

	// The names the handlers use for PdfDocument's methods.
	/// <summary>
	/// a finished top-level block goes to layout
	/// </summary>
	public void _1(LayoutContext context, Block block)
	{
		// Forwards to ApplyPageSettings.
		ApplyPageSettings(context, block);
	}
}
