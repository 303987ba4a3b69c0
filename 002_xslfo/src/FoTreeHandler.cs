/*
 * Receives the element and text events of the FO parse and turns them into flow objects and text.
 * The constructor fills ceg with one FoNodeHandler per element name; startElement and endElement
 * look handlers up there. Handlers keep two stacks here: containerStack holds the open FlowObject2
 * containers, and blockStack holds the ITextDestination that receives text. characters filters
 * text in several passes, splits it into words and appends them to the innermost block. While a
 * basic link is open, textState stamps link properties onto each text node. Page masters go to the
 * document, and endDocument terminates it.
 */
using System;
using System.Collections;
using System.Text;
using torbera.logging;
using torbera.exceptions;
using xslfo;
using xslfo.collections;
using xslfo.properties;

class FoTreeHandler : FoHandlerBase, ContentNode
{
    /// <summary>
    /// Fetched from the document's rendering context on first use by GetLayoutManager, then cached.
    /// </summary>
    private PageContext pageContext;
    /// <summary>
    /// The ContentBuilder passed to the constructor.
    /// </summary>
    public ContentBuilder Reader;
    private PdfDocument document;
    /// <summary>
    /// Passed with words to the last _182._1 call in characters, which then iterates words; both
    /// are reused across calls.
    /// </summary>
    private StringBuilder textBuffer = new StringBuilder();
    private ObjectList words = new ObjectList();
    /// <summary>
    /// Open FlowObject2 containers with the innermost on top. A Stack enumerates from top to
    /// bottom, so every Find method returns the innermost match.
    /// </summary>
    private Stack containerStack = new Stack();
    private TextState textState = new TextState();
    /// <summary>
    /// Starts at 100. Each BeginState adds 2 and takes the odd value between, so the state ids run
    /// 101, 103, 105 and so on.
    /// </summary>
    private int stateCounter = 100;
    /// <summary>
    /// Text destinations, innermost on top; text and inline nodes are dropped while it is empty.
    /// </summary>
    private Stack blockStack = new Stack();

    public FoTreeHandler(PdfDocument document, ContentBuilder parent)
    {
        this.document = document;
        Reader = parent;
        // Names missing from this table get a warning in startElement, and their content is
        // skipped.
        ceg["fo:block"] = new _109();
        ceg["fo:basic-link"] = new BasicLinkElement();
        ceg["fo:block-container"] = new _110();
        ceg["fo:begin-index-range"] = new _118();
        ceg["fo:conditional-page-master-reference"] = new _174();
        ceg["fo:character"] = new _687();
        ceg["fo:color-profile"] = new SkipContentHandler();
        ceg["fo:external-graphic"] = new _686();
        ceg["fo:end-index-range"] = new _119();
        ceg["fo:declarations"] = new SkipContentHandler();
        ceg["fo:flow"] = new FlowElementHandler();
        // Without UseFootnotes, fo:footnote and fo:footnote-body are not registered and go down
        // the unsupported-element path.
        if (xslfo.UserAgent.UseFootnotes)
        {
          ceg["fo:footnote"] = new _315();
          ceg["fo:footnote-body"] = new _316();
        }
        ceg["fo:float"] = new _117();
        ceg["fo:inline"] = new _685();
        ceg["fo:inline-container"] = new _685();
        ceg["fo:layout-master-set"] = new EmptyFlowObjectHandler();
        ceg["fo:leader"] = new LeaderHandler();
        ceg["fo:list-block"] = new SimpleBlockHandler();
        ceg["fo:list-item"] = new ChildAttachingBlockFactory();
        ceg["fo:list-item-body"] = new ListItemBodyHandler();
        ceg["fo:list-item-label"] = new ListItemLabelHandler();
        ceg["fo:index-item"] = new xslfo.transform.IndexItemHandler();
        ceg["fo:marker"] = new MarkerHandler();
        ceg["fo:title"] = new SkipContentHandler();
        ceg["fo:table-and-caption"] = new PlainBlockFactory();
        ceg["fo:table-caption"] = new ListBlockFactory();
        ceg["fo:instream-foreign-object"] = new InstreamForeignObjectHandler();
        ceg["fo:page-sequence"] = new PageSequenceHandler();
        ceg["fo:page-sequence-master"] = new PageSequenceMasterHandler();
        ceg["fo:page-number"] = new _116();
        ceg["fo:page-number-citation"] = new PageNumberCitationHandler();
        ceg["fo:page-index"] = new xslfo.transform.fo.IndexPageHandler();
        ceg["fo:root"] = new _955();
        ceg["fo:region-body"] = new _931();
        ceg["fo:region-before"] = new _932();
        ceg["fo:region-after"] = new _933();
        ceg["fo:region-start"] = new _934();
        ceg["fo:region-end"] = new _935();
        ceg["fo:repeatable-page-master-reference"] = new _948();
        ceg["fo:repeatable-page-master-alternatives"] = new _947();
        ceg["fo:retrieve-marker"] = new RetrieveMarkerHandler();
        ceg["fo:retrieve-table-marker"] = new _953();
        ceg["fo:single-page-master-reference"] = new SinglePageMasterReferenceElement();
        ceg["fo:simple-page-master"] = new SimplePageMasterElement();
        ceg["fo:static-content"] = new StaticContentHandler();
        ceg["fo:table"] = new _111();
        ceg["fo:table-body"] = new _113();
        ceg["fo:table-header"] = new _114();
        ceg["fo:table-footer"] = new _115();
        ceg["fo:table-column"] = new TableColumnHandler();
        ceg["fo:table-cell"] = new TableCellHandler();
        ceg["fo:table-row"] = new _1178();
        ceg["fo:wrapper"] = new xslfo.transform.fo.IndexRangeHandler();

        // ContentBuilder keeps a non-empty prefix exactly as written, so these entries match only
        // when the document uses the "ibex" prefix.
        ceg["ibex:version"] = new _645();
        ceg["ibex:custom"] = new _646();
        ceg["ibex:security"] = new _647();
        ceg["ibex:properties"] = new _648();
        ceg["ibex:bookmark"] = new _649();
        ceg["ibex:mask"] = new _650();
        ceg["ibex:document-base-url"] = new _651();
        ceg["ibex:pdfx"] = new _652();
        ceg["ibex:custom-counter"] = new _653();
        ceg["ibex:custom-counter-max"] = new _654();
    }

    /// <summary>
    /// Opens the link state for box and gives it a fresh id. Starting from 100, the first call sets
    /// cee to 101 and leaves the counter at 102.
    /// </summary>
    public void BeginState(bool flag, EmptyFlowBox box)
    {
        stateCounter++;
        textState.cef = true;
        textState._1 = box;

        TextState state = textState;
        state.cee = stateCounter++;
    }

    public void endDocument()
    {
        document.Terminate();
    }

    /**
     * @return The currently active document
     */
    public PdfDocument GetDocument()
    {
        return document;
    }

    /**
     * @return true if there is an active text destination
     */
    public bool HasBlocks()
    {
        return (blockStack.Count > 0);
    }

    /**
     * add an inline area during layout
     */
    public void AddInline(TextNode node)
    {
        if (node == null)
        {
            return;
        }
        if (blockStack.Count == 0)
        {
            Logger.getLogger().warning(
                "found an inline element at " + node.GetLocationText() + " which is not contained within a block-level element");
            return;
        }
        // The inline goes to the innermost block destination.
        ITextDestination destination = (ITextDestination)blockStack.Peek();
        // While a link state is open, the node is marked last-in-page. It copies properties 159
        // and 161 if the box specified them, and gets the state id as invariant text in property
        // 261, e.g. "101".
        if (textState.cef && textState._1 != null)
        {
            node.SetLastInPage(true);
            if (textState._1.HasSpecifiedProperty(159))
            {
                node.SetSpecifiedValue(159, textState._1.get(159).getString());
            }
            if (textState._1.HasSpecifiedProperty(161))
            {
                node.SetSpecifiedValue(161, textState._1.get(161).getString());
            }
            node.SetSpecifiedValue(261, Convert.ToString(textState.cee, Formats.InvariantCulture));
        }
        destination.append(node);
    }

    /**
     * for each type of element we encounter, we dispatch to the handler registered for it
     */
    public void startElement(LayoutContext context, String localname, GenericMap attrs)
    {
        // The lookup gives null for an unregistered name. The end of that element is then silently
        // ignored in endElement.
        FoNodeHandler handler = (FoNodeHandler) ceg[localname];
        if (handler != null)
        {
            handler.start(context, attrs);
        }
        else
        {
            Logger.getLogger().warning(context.ebb() + " element '" + localname + "' is not a supported XSL-FO element and will be skipped");
            context.ebe();
        }
    }

    public void endElement(LayoutContext context, String localname)
    {
        FoNodeHandler handler = (FoNodeHandler) ceg[localname];
        if (handler != null)
        {
            handler.end(context);
        }
    }

    private void ApplyEncryption(GenericMap options)
    {
        if (document != null)
        {
            document.ApplyEncryption(options);
        }
    }

    public void PushBlock(ITextDestination destination)
    {
        blockStack.Push(destination);
    }

    public void PopBlock()
    {
        blockStack.Pop();
    }

    public ITextDestination PeekBlock()
    {
        if (blockStack.Count < 1)
        {
            return null;
        }
        return (ITextDestination) blockStack.Peek();
    }

    /// <summary>
    /// process discovered text
    /// </summary>
    public void characters(LayoutContext context, String str)
    {
        if (str == null || str.Length < 1)
        {
            return;
        }
        // Text outside every block, or inside a _102 container, is dropped.
        if (blockStack.Count == 0)
        {
            return;
        }
        FlowObject2 container = context.eay();
        if (container is _102)
        {
            return;
        }
        // characters can only be in flowobjects that accept text
        if (!container.canContainCharacterData())
        {
            // Containers that refuse character data drop the text too.
            return;
        }
        // get the current text handler
        ITextDestination destination = (ITextDestination)blockStack.Peek();

        char[] chars = str.ToCharArray();
        // Each pass reads from one array and writes to the other, returning the new length. A
        // result of 0 at any stage means nothing is left to add.
        char[] filtered = new char[chars.Length];

        // full filter
        int length = _182._1(chars, chars.Length, filtered);
        if (length == 0)
        {
            return;
        }
        // whitespace treatment
        length = _182._1(filtered, length, chars, destination.getWhitespaceTreatment());
        if (length == 0)
        {
            return;
        }
        // linefeed treatment
        length = _182._1(chars, length, filtered, destination.getLinefeedTreatment());
        if (length == 0)
        {
            return;
        }
        // whitespace collapse only
        Boolean collapse = destination.getWhitespaceCollapse();
        length = _182._1(filtered, length, chars, collapse);
        if (length == 0)
        {
            return;
        }
        _182._1(textBuffer, chars, length, words);

        FlowObject2 current = PeekContainer();
        foreach (String word in words)
        {
            // A word that is a single newline or line-separator character becomes a line feed
            // rather than text.
            if (word.Length == 1 && (word[0] == WhitespaceChars.NewLineChar))
            {
                destination.addLineFeed(current, WhitespaceChars.NewLineChar);
                continue;
            }
            if (word.Length == 1 && (word[0] == WhitespaceChars.LineSeparatorChar))
            {
                destination.addLineFeed(current, WhitespaceChars.LineSeparatorChar);
                continue;
            }
            if (word.Length > 0)
            {
                Boolean skip = false;
                // With collapsing on, a blank word is skipped while the destination is still empty
                // and, for a CompositeBlock, holds no pending text. This drops the leading spaces
                // of a block.
                if (collapse)
                {
                    bool empty = destination.isEmpty();
                    if (empty && destination is CompositeBlock)
                    {
                        CompositeBlock composite = (CompositeBlock)destination;
                        if (composite.HasPendingText())
                        {
                            empty = false;
                        }
                    }
                    if (empty && ConfigFlags.IsBlank(word))
                    {
                        skip = true;
                    }
                }
                if (!skip)
                {
                    TextNode node = new TextNode(word);
                    // Under a ReplacedNode container, the word becomes a ReplacedNode with that
                    // container's builder. Under a TextNode container, the new node copies the
                    // container's properties.
                    if (containerStack.Count > 0)
                    {
                        object top = containerStack.Peek();
                        if (top is ReplacedNode)
                        {
                            ReplacedNode replaced = (ReplacedNode)top;
                            replaced.SetLastInPage(true);
                            node = new ReplacedNode(word, replaced.GetBuilder());
                            node.CopyAllProperties((FlowObject2)(TextNode) top);
                        }
                        if (top is TextNode)
                        {
                            node.CopyAllProperties((FlowObject2)(TextNode) top);
                        }
                    }
                    // Applies the same link stamp as AddInline.
                    if (textState.cef && textState._1 != null)
                    {
                        node.SetLastInPage(true);
                        if (textState._1.HasSpecifiedProperty(159))
                        {
                            node.SetSpecifiedValue(159, textState._1.get(159).getString());
                        }
                        if (textState._1.HasSpecifiedProperty(161))
                        {
                            node.SetSpecifiedValue(161, textState._1.get(161).getString());
                        }
                        node.SetSpecifiedValue(261, Convert.ToString(textState.cee, Formats.InvariantCulture));
                    }

                    destination.addText(node, current);
                }
            }
        }
    }

    /**
     * page masters, when encountered, are added to the document
     */
    public void AddLayoutMaster(PageMaster master)
    {
        document.AddPageMaster(master);
    }

    /**
     * page master definitions, when encountered, are added to the document
     */
    public void AddFlowElement(PageMasterDefinition definition)
    {
        document.AddPageMasterChecked(definition);
    }

    /**
     * Get the first property from the closest FLO parent
     */
    public Property FindProperty(short propertyId)
    {
        // Searches from the innermost container outward and returns the raw property of the first
        // container that specified it, or null if none did.
        foreach (FlowObject2 container in GetContainerStack())
        {
            if (container.HasSpecifiedProperty(propertyId))
            {
                return container.GetPropertyRaw(propertyId);
            }
        }
        return null;
    }

    /**
     * @return Returns the flo stack.
     */
    public Stack GetContainerStack()
    {
        return containerStack;
    }

    public FlowObject2 FindContainerOfType(Type type)
    {
        foreach (FlowObject2 container in GetContainerStack())
        {
            // Only an exact type matches; subclasses of type are passed over.
            if (((container.GetType())).Equals(type))
            {
                return container;
            }
        }
        return null;
    }

    public FlowObject2 FindContainerOfAnyType(Type[] types)
    {
        foreach (FlowObject2 container in GetContainerStack())
        {
            Type containerType = container.GetType();
            for (int i = 0; i < types.Length; i++)
            {
                if (containerType.Equals(types[i]))
                {
                    return container;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Walks outward. A container whose type is in types is returned, even if that type is also a
    /// stop type. A container of a stop type ends the search with null. So with types {A} and stops
    /// {B}, the stack B above A gives null.
    /// </summary>
    public FlowObject2 FindContainerExcluding(Type[] types, Type[] stopTypes)
    {
        foreach (FlowObject2 container in GetContainerStack())
        {
            Type containerType = container.GetType();
            for (int i = 0; i < types.Length; i++)
            {
                if (containerType.Equals(types[i]))
                {
                    return container;
                }
            }
            for (int j = 0; j < stopTypes.Length; j++)
            {
                if (containerType.Equals(stopTypes[j]))
                {
                    return null;
                }
            }
        }
        return null;
    }

    public int GetContainerCount()
    {
        if (containerStack == null)
        {
            return 0;
        }
        return containerStack.Count;
    }

    public void EnumerateContainers()
    {
        foreach (Object container in containerStack)
        {
        }
    }

    /// <summary>
    /// Returns null on an empty stack instead of throwing.
    /// </summary>
    public FlowObject2 PopContainer()
    {
        if (containerStack.Count > 0)
        {
            FlowObject2 container = (FlowObject2)containerStack.Pop();
            return container;
        }
        return null;
    }

    public void PushContainer(FlowObject2 container)
    {
        containerStack.Push(container);
    }

    public FlowObject2 PeekContainer()
    {
        if (containerStack.Count < 1)
        {
            return null;
        }
        return (FlowObject2) containerStack.Peek();
    }

    public Boolean HasTopFlowElement()
    {
        // True only when the innermost container is an EmptyFlowObject.
        if (containerStack.Count > 0 && containerStack.Peek() is EmptyFlowObject)
        {
            return true;
        }
        return false;
    }

    public PageContext GetLayoutManager()
    {
        if (pageContext == null)
        {
            pageContext = GetDocument().GetRenderingContext().dtt();
        }
        return pageContext;
    }

    public void SetCurrentPageSequence(PageSequence sequence)
    {
        GetLayoutManager().setCurrentPageSequence(sequence);
    }

    /// <summary>
    /// Uses the innermost PageSequence on the container stack. Throws TORBERAException when called
    /// outside any page sequence.
    /// </summary>
    public NamedElement GetCurrentPageSequenceFlow()
    {
        PageSequence sequence = (PageSequence) FindContainerOfType(typeof(PageSequence));
        if (sequence == null)
        {
            throw new TORBERAException("cannot find PageSequenceElement on stack");
        }
        return sequence.GetCurrentMaster();
    }

    // The names the callers use for FoTreeHandler's methods.
    public Property _1(short propertyId)
    {
        return FindProperty(propertyId);
    }

    public FlowObject2 _1(Type type)
    {
        return FindContainerOfType(type);
    }

    public FlowObject2 FindAncestorOfType(Type type)
    {
        return FindContainerOfType(type);
    }

    public FlowObject2 _1(Type[] types)
    {
        return FindContainerOfAnyType(types);
    }

    public FlowObject2 _1(Type[] types, Type[] stopTypes)
    {
        return FindContainerExcluding(types, stopTypes);
    }

    public void _1(TextNode node)
    {
        AddInline(node);
    }

    public void appendText(TextNode node)
    {
        AddInline(node);
    }

    public void _1(PageSequence sequence)
    {
        SetCurrentPageSequence(sequence);
    }

    public void _1(PageMasterDefinition definition)
    {
        AddFlowElement(definition);
    }

    public bool dwq()
    {
        return HasTopFlowElement();
    }

    /// <summary>
    /// Opens (on) or closes the link state stamped onto the text of a fo:basic-link.
    /// </summary>
    public void basicLink(bool on, EmptyFlowBox link)
    {
        if (on)
        {
            BeginState(on, link);
        }
        else
        {
            // Closing clears the flag and the box but keeps the counter, so the next link gets a
            // new id.
            textState.cef = false;
            textState._1 = null;
        }
    }
}
