/// <summary>
/// A child of a composite block: a block, a line set or a line.
/// </summary>
internal partial interface IAreaNode
{
	void setParent(FlowObject2 parent);
	void calculateTraitsRecursively(RenderContext rc, Orientation orientationOfParent);
	AreaBox getAreaRO();
	int getEstimatedDepth();
	int getImpliedIPD();
	void getLengthOfLongestLineForTableAutoFormat(LineLengthStats stats);
	bool keepWithNextWithinPage();
	bool isAbsolutelyPositioned();
}

/// <summary>
/// An area that a visitor can walk.
/// </summary>
internal partial interface IAreaSource
{
	void accept(AreaVisitor visitor);
}

/// <summary>
/// An area with a writer that puts it on the PDF page.
/// </summary>
internal partial interface IPositionable
{
	AreaWriter getWriter();
}

/// <summary>
/// An area that knows its depth before layout, used to render a long flow early.
/// </summary>
internal partial interface DepthEstimatedNode
{
	int getEstimatedDepth();
}

/// <summary>
/// An area that can be split at a page or column end.
/// </summary>
internal partial interface ISplittable
{
	bool canBeSplit(BreakContext context);
}

/// <summary>
/// An area that draws borders and background.
/// </summary>
internal partial interface IBorderedArea
{
	void getBorders(RenderContext rc, ContentAppender append, ObjectList putBackgroundImagesHere, bool backgroundOnly);
}

/// <summary>
/// Takes block children.
/// </summary>
internal partial interface ContainerNode
{
	void add(Block child);
}

/// <summary>
/// Receives the text of a block while the document is read.
/// </summary>
internal partial interface ITextDestination
{
	void append(TextNode inline);
	void addText(TextNode inline, FlowObject2 parent);
	void addLineFeed(FlowObject2 parent, char ch);
	WhitespaceTreatment getWhitespaceTreatment();
	LinefeedTreatment getLinefeedTreatment();
	bool getWhitespaceCollapse();
	bool isEmpty();
}

/// <summary>
/// An inline area that can be made narrower to fit a line.
/// </summary>
internal partial interface ReducibleBox
{
	void reduceWidthTo(int width, bool force);
}

/// <summary>
/// A text node that makes its own inline area during line building.
/// </summary>
internal partial interface FlowableNode
{
	InlineArea make(float fontSize, RenderContext rc);
}

/// <summary>
/// A text node whose word is made by the node itself.
/// </summary>
internal partial interface DynamicText
{
	InlineArea make(float fontSize, RenderContext rc);
}

/// <summary>
/// An area whose children lie side by side.
/// </summary>
internal partial interface HorizontalContainer
{
	ObjectList getHorizontalChildren();
}

/// <summary>
/// A block that can tell its first child.
/// </summary>
internal partial interface BlockSequence2
{
	bool isYourFirstChild(Block child);
}

/// <summary>
/// Has children.
/// </summary>
internal partial interface IChildrenHolder
{
	bool hasAnyChildren();
}

/// <summary>Marker: a reference area.</summary>
internal partial interface IBlockArea
{
}

/// <summary>Marker: an area holding other areas.</summary>
internal partial interface IContainerArea
{
}

/// <summary>Marker: a composite area.</summary>
internal partial interface ICompositeArea
{
}

/// <summary>Marker: a piece of a block split at a page end; reads its direction from its parent.</summary>
internal partial interface IBlockSplittable
{
}

/// <summary>Marker: owns a flow.</summary>
internal partial interface IFlowOwner
{
}

/// <summary>Marker: an inline area that reads its direction from its parent.</summary>
internal partial interface ReversibleArea
{
}

/// <summary>Marker: a marker record.</summary>
internal partial interface IMarker
{
}

/// <summary>Marker: an inline image or dynamic area in a line.</summary>
internal partial interface ImageArea
{
}

/// <summary>Marker: a drawable PDF object.</summary>
internal partial interface IDrawable
{
}
