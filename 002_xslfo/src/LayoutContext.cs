using System;
using System.Collections;
using System.Xml;
using xslfo.collections;

/// <summary>
/// The parse context handed to every element handler: the current reader (top of a reader stack),
/// the tree handler with its object and text-destination stacks, the document, the render context
/// and the page driver. Callers use three naming schemes for the same members; the readable ones
/// are thin aliases of the short ones.
/// </summary>
internal partial class LayoutContext
{
	/// <summary>
	/// the current reader, top of the reader stack
	/// </summary>
	public XmlReader cyt;

	/// <summary>
	/// true when the reader already sits on the next node to process, so the loop must not Read
	/// </summary>
	public bool cyy;

	/// <summary>
	/// the tree handler holding the object and text-destination stacks
	/// </summary>
	public FoTreeHandler cyu;

	/// <summary>
	/// the page driver
	/// </summary>
	public PageContext cyv;

	public RenderContext cyw;

	public ContentBuilder cyx;

	public PdfDocument cyz;

	/// <summary>
	/// counts the blocks placed in the flow (see BlockElementHandler.end)
	/// </summary>
	public int cyp;

	/// <summary>
	/// depth base added to the nesting depth, set when fragments are parsed inside a laid-out table
	/// </summary>
	public int cyn;

	/// <summary>
	/// readers saved while a stored fragment is read, with their consumed flags
	/// </summary>
	private Stack readerStack = new Stack();
	private Stack consumedStack = new Stack();

	private MarkerTable markers;
	private MasterSetAccess masterSet;

	public LayoutContext()
	{
		markers = new MarkerTable();
		masterSet = new MasterSetAccess(this);
	}

	// ---- readable names -------------------------------------------------------------------------

	public XmlReader Reader
	{
		get { return cyt; }
		set { cyt = value; }
	}

	public bool ContentConsumed
	{
		get { return cyy; }
		set { cyy = value; }
	}

	public bool ReplayNode
	{
		get { return cyy; }
		set { cyy = value; }
	}

	public FoTreeHandler containerTree
	{
		get { return cyu; }
		set { cyu = value; }
	}

	public FoTreeHandler CurrentNode
	{
		get { return cyu; }
	}

	public PageContext PageState
	{
		get { return cyv; }
		set { cyv = value; }
	}

	public ContentBuilder ContentBuilder
	{
		get { return cyx; }
		set { cyx = value; }
	}

	/// <summary>
	/// the document's markers, kept by the render context so fo:retrieve-marker can find them
	/// </summary>
	public MarkerTable Markers
	{
		get { return cyw != null ? cyw.GetMarkers() : markers; }
	}

	public MasterSetAccess MasterSet
	{
		get { return masterSet; }
	}

	// ---- object stack ---------------------------------------------------------------------------

	/// <summary>
	/// the tree handler as the receiver of start, end and character events
	/// </summary>
	public ContentNode eax()
	{
		return cyu;
	}

	/// <summary>
	/// pushes a flow object; it becomes the parent of the objects created next
	/// </summary>
	public void _1(FlowObject2 a)
	{
		cyu.PushContainer(a);
	}

	/// <summary>
	/// A composite block (for example a table cell) is both a flow object and a text destination;
	/// this overload pushes it on the object stack only, as a text destination push is always made
	/// with an explicit cast.
	/// </summary>
	public void _1(CompositeBlock a)
	{
		cyu.PushContainer(a);
	}

	public void Push(FlowObject2 a)
	{
		_1(a);
	}

	public void PushObject(FlowObject2 a)
	{
		_1(a);
	}

	public void setParent(FlowObject2 a)
	{
		_1(a);
	}

	/// <summary>
	/// pops the current flow object
	/// </summary>
	public void _2()
	{
		cyu.PopContainer();
	}

	public void Pop()
	{
		_2();
	}

	public void gotoParent()
	{
		_2();
	}

	/// <summary>
	/// the current flow object, or null
	/// </summary>
	public FlowObject2 eay()
	{
		return cyu.PeekContainer();
	}

	public FlowObject2 GetCurrentObject()
	{
		return eay();
	}

	public FlowObject2 GetCurrentNode()
	{
		return eay();
	}

	public FlowObject2 PeekObject()
	{
		return eay();
	}

	// ---- text destination stack -----------------------------------------------------------------

	public void _1(ITextDestination a)
	{
		cyu.PushBlock(a);
	}

	public void eaz()
	{
		cyu.PopBlock();
	}

	// ---- reader stack ---------------------------------------------------------------------------

	/// <summary>
	/// Reads a stored fragment (static content, marker) with a new reader that becomes current
	/// until _3 is called.
	/// </summary>
	public void _1(string xml)
	{
		XmlTextReader fragmentReader = new XmlTextReader(xml, XmlNodeType.Element, GetParserContext());
		fragmentReader.XmlResolver = null;
		readerStack.Push(cyt);
		consumedStack.Push(cyy);
		cyt = fragmentReader;
		cyy = false;
	}

	public void BeginStaticContent(string xml)
	{
		_1(xml);
	}

	/// <summary>
	/// goes back to the reader that was current before the last _1(string)
	/// </summary>
	public void _3()
	{
		if (readerStack.Count == 0)
		{
			return;
		}
		XmlReader fragmentReader = cyt;
		cyt = (XmlReader)readerStack.Pop();
		cyy = (bool)consumedStack.Pop();
		if (fragmentReader != null)
		{
			fragmentReader.Close();
		}
	}

	public void EndStaticContent()
	{
		_3();
	}

	/// <summary>
	/// binds the fo prefix, so stored fragments can be read without their ancestors
	/// </summary>
	public XmlParserContext GetParserContext()
	{
		NameTable names = new NameTable();
		XmlNamespaceManager namespaces = new XmlNamespaceManager(names);
		namespaces.AddNamespace("fo", _955._1);
		return new XmlParserContext(names, namespaces, null, XmlSpace.None);
	}

	// ---- location -------------------------------------------------------------------------------

	public int GetLineNumber()
	{
		IXmlLineInfo lineInfo = cyt as IXmlLineInfo;
		if (lineInfo != null && lineInfo.HasLineInfo())
		{
			return lineInfo.LineNumber;
		}
		return 0;
	}

	private int GetLinePosition()
	{
		IXmlLineInfo lineInfo = cyt as IXmlLineInfo;
		if (lineInfo != null && lineInfo.HasLineInfo())
		{
			return lineInfo.LinePosition;
		}
		return 0;
	}

	/// <summary>
	/// the position of the reader in the document, for messages
	/// </summary>
	public string ebb()
	{
		return "line " + GetLineNumber() + " position " + GetLinePosition();
	}

	public string GetLocation()
	{
		return ebb();
	}

	public string GetPosition()
	{
		return ebb();
	}

	public string getDocumentPosition()
	{
		return ebb();
	}

	public string docContext()
	{
		return ebb();
	}

	/// <summary>
	/// the name of the element the reader is on, or null
	/// </summary>
	public string ebd()
	{
		if (cyt == null)
		{
			return null;
		}
		// after the attributes are read the reader sits on an attribute
		if (cyt.NodeType == XmlNodeType.Attribute)
		{
			cyt.MoveToElement();
		}
		return cyt.Name;
	}

	/// <summary>
	/// the nesting depth of the open flow objects, above the base cyn
	/// </summary>
	public int ebc()
	{
		return cyn + cyu.GetContainerCount();
	}

	/// <summary>
	/// skips the current element with its content; the reader then sits on the next node
	/// </summary>
	public void ebe()
	{
		// after the attributes are read the reader sits on an attribute; go back to the element
		cyt.MoveToElement();
		cyt.ReadOuterXml();
		cyy = true;
	}

	public void SkipElement()
	{
		ebe();
	}

	// ---- helpers --------------------------------------------------------------------------------

	/// <summary>
	/// fo:marker elements by marker class name (each entry an ObjectList in document order)
	/// </summary>
	internal class MarkerTable
	{
		private GenericMap byClass = new GenericMap();

		public void Register(string className, ExtentTracker marker)
		{
			ObjectList list = (ObjectList)byClass[className];
			if (list == null)
			{
				list = new ObjectList();
				byClass[className] = list;
			}
			list.Add(marker);
		}

		public ObjectList Get(string className)
		{
			return (ObjectList)byClass[className];
		}
	}

	/// <summary>
	/// the layout-master-set as the handlers see it
	/// </summary>
	internal class MasterSetAccess
	{
		private LayoutContext owner;

		public MasterSetAccess(LayoutContext owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// true while the fo:layout-master-set element is the current object
		/// </summary>
		public bool IsOpen()
		{
			return owner.cyu.HasTopFlowElement();
		}

		public void Add(PageMaster master)
		{
			owner.cyu.AddLayoutMaster(master);
		}
	}
}
