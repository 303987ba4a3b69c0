using System;
using System.IO;
using System.Xml;
using torbera.logging;
using xslfo.collections;
using System.Text;

/// <summary>
/// Pulls nodes from an XmlReader and feeds them to the handler as start, end and character events.
/// </summary>
class ContentBuilder
{
    /**
     * the XML input data
     */
    private Stream documentStream;

    /**
     * the instance of the class that performs on-the-fly processing of PDF instructions
     */
    private ContentNode handler;

    /**
     * an XML pull parser that injests the data
     */
    private XmlReader reader;

    /**
     * the document reference that contains all the results of this parser
     */
    private PdfDocument document;

    /**
     * used during calculation of an element name
     */
    private StringBuilder nameBuffer = new StringBuilder();

    /**
     * used when reading attributes to reduce object allocation
     */
    private GenericMap attributes = new GenericMap();

    /// <summary>
    /// GetHandler casts to FoTreeHandler. After SetHandler with another ContentNode type, that cast
    /// throws InvalidCastException.
    /// </summary>
    public ContentBuilder(PdfDocument document, Stream documentStream)
    {
        this.document = document;
        this.documentStream = documentStream;
        handler = new FoTreeHandler(document, this);
    }

    /**
     * @return The current handler
     */
    public FoTreeHandler GetHandler()
    {
        return (FoTreeHandler) handler;
    }

    public void SetHandler(ContentNode handler)
    {
        this.handler = handler;
    }

    /**
     * signal the end of the document to the handler
     */
    public void NotifyEndDocument()
    {
        handler.endDocument();
    }

    /**
     * get all attributes and create a GenericMap
     */
    public GenericMap ReadAttributes(XmlReader xmlReader)
    {
        // The same map instance is cleared and returned on every call. Callers must copy anything
        // they keep before the next element is read.
        attributes.Clear();
        if (xmlReader.HasAttributes)
        {
            while (xmlReader.MoveToNextAttribute())
            {
                attributes.Add(xmlReader.Name, xmlReader.Value);
            }
        }
        return attributes;
    }

    /**
     * creates an XmlReader that parses the provided data.
     */
    private XmlReader CreateReader(DocumentBase source)
    {
        XmlReader result = null;

        try
        {
            // positions should never be changed, but just in case one is changed and not set back to zero
            // we need to do something about this
            if (documentStream.Position != 0)
            {
                if (documentStream is MemoryStream)
                {
                    MemoryStream memory = (MemoryStream)documentStream;
                    memory.Position = 0;
                }
                else
                {
                    Logger.getLogger().warning("XML stream position at start of processing is not zero");
                }
            }

        }
        catch (Exception)
        {
            // do nothing, expected when file types are different, etc.
        }

        XmlTextReader xmlr = new XmlTextReader(documentStream);
        // With no resolver set on either reader, external DTDs and entities are not fetched.
        xmlr.XmlResolver = null;
        XmlValidatingReader readre = new XmlValidatingReader(xmlr);
        readre.XmlResolver = null;
        readre.Namespaces = true;
        // Internal entities are expanded in place, and no validation is done.
        readre.EntityHandling = EntityHandling.ExpandEntities;
        readre.ValidationType = ValidationType.None;
        result = readre;

        return result;

    }

    private String GetElementName(XmlReader xmlReader)
    {
        String name = xmlReader.LocalName;

        // Prefixed names keep the prefix as written, so handlers match only when the document uses
        // the fo prefix itself or the default namespace.
        if (xmlReader.Prefix != null && xmlReader.Prefix.Length > 0)
        {
            nameBuffer.Length = 0;
            nameBuffer.Append(xmlReader.Prefix).Append(":").Append(xmlReader.LocalName);
            name = nameBuffer.ToString();
        }
        else if (_955._1.Equals(xmlReader.NamespaceURI))
        {
            // the default namespace is handled with a prefix of 'fo:'
            nameBuffer.Length = 0;
            nameBuffer.Append("fo:").Append(xmlReader.LocalName);
            name = nameBuffer.ToString();
        }

        return name;
    }

    public void ProcessNode(LayoutContext context, ContentNode target)
    {
        XmlReader r = context.cyt;
        switch (r.NodeType)
        {
            case XmlNodeType.None:
                return;
            case XmlNodeType.Element:
                String name = GetElementName(r);
                // Read before ReadAttributes, because the reader is then positioned on an
                // attribute and IsEmptyElement no longer describes the element.
                Boolean isEmptyElement = r.IsEmptyElement;

                GenericMap map = null;
                // These two elements get a null map, and their handlers must accept that.
                if ("fo:static-content".Equals(name) || "fo:marker".Equals(name))
                {
                    // no attribute to read for static content
                }
                else
                {
                    map = ReadAttributes(r);
                }
                target.startElement(context, name, map);

                // An empty element gets its end event at once, unless a handler has set cyy during
                // the start event.
                if (isEmptyElement && context.cyy == false)
                {
                    target.endElement(context, name);
                }
                break;

            case XmlNodeType.EndElement:
                name = GetElementName(r);
                target.endElement(context, name);
                break;

            case XmlNodeType.Text:
            case XmlNodeType.CDATA:
            case XmlNodeType.Whitespace:
            case XmlNodeType.SignificantWhitespace:
                target.characters(context, r.Value);
                break;

            case XmlNodeType.EntityReference:
                // A reference named "document" is left alone. Others are resolved only for an
                // XmlNodeReader, and any other reader just logs the name.
                if (!("document".Equals(r.Name)))
                {
                    if (r is XmlNodeReader)
                    {
                        XmlNodeReader nodeReader = (r as XmlNodeReader);
                        nodeReader.ResolveEntity();
                    }
                    else
                    {
                        Logger.getLogger().info("did not handle EntityReference name=" + r.Name);
                    }
                }
                break;

            default:
                break;

        }

    }

    public void Parse()
    {
        reader = CreateReader((DocumentBase) document);
        // first we must get the root element of the XML object - the 'fo:root' element
        LayoutContext context = new LayoutContext();
        context.cyt = reader;
        context.cyu = (FoTreeHandler) handler;
        context.cyz = document;
        context.cyw = document.GetRenderingContext();
        context.cyv = context.cyw.dtt();
        context.cyy = false;

        context.cyx = this;

        try
        {
            // When a handler sets cyy, the reader already sits on the next node to process. The
            // loop then handles that node without calling Read, so it is not skipped.
            while (context.cyy || reader.Read())
            {
                if (context.cyy)
                {
                    context.cyy = false;
                }
                // Comments and the XML declaration are skipped here; other unhandled node types
                // fall to the default case in ProcessNode.
                if (reader.NodeType == XmlNodeType.Comment || reader.NodeType == XmlNodeType.XmlDeclaration)
                {
                    // We want to ignore these
                }
                else
                {
                    ProcessNode(context, handler);
                }

            }
        }
        catch (System.Xml.XmlException e)
        {
            Logger.getLogger().severe("XML Exception " + e.Message);
            throw e;
        }

        // The end of the document is signalled only after the whole input is read without an
        // XmlException.
        NotifyEndDocument();
    }

    // The names the callers use for ContentBuilder's methods.
    public void start()
    {
        Parse();
    }

    public FoTreeHandler getContentHandler()
    {
        return GetHandler();
    }

    public void _1(LayoutContext context, ContentNode target)
    {
        ProcessNode(context, target);
    }

    public void Build(LayoutContext context, ContentNode target)
    {
        ProcessNode(context, target);
    }
}
