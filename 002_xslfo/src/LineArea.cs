/*
 * A line of layout that holds text nodes and inline areas apart and keeps its width, area.ipd, in
 * step as items are added or trailing BreakBoxes removed. The stackers read getInlineItems and
 * getStartOffset to place each word, so inlines changed after positionWordsOfLine keep their old
 * positions. After stacking, the line can align its inlines (_1 with a width) and put them in bidi
 * visual order (_1 with a page), which replaces the inline list. The pageEnd and breakSuppressed
 * flags mark the line as last, which switches Alignment to the last-line value. dumpPosition and
 * the table width measure use the inline items and fall back to the text items when there are
 * none.
 */
using System;

internal class LineArea : DynamicContentNode, IAreaNode, DepthEstimatedNode, ICloneable, IPositionable, IAreaSource
{
	/// <summary>
	/// Offset at which positionWordsOfLine starts the first word; _1(rc, width) also subtracts it
	/// from the width before aligning, so both work from the same indented start.
	/// </summary>
	private int startOffset;
	private bool trailingSpace;
	private bool pageStart;
	/// <summary>
	/// Set with pageStart by SetPageBoundaries; pageEnd or breakSuppressed being true makes the
	/// line count as last for alignment.
	/// </summary>
	private bool pageEnd;
	/// <summary>
	/// Written by SetLastInPage, read by isBreakSuppressed and by the last-line test in _1 and
	/// Alignment.
	/// </summary>
	protected bool breakSuppressed;
	/// <summary>
	/// Text nodes; their widths count in area.ipd as they are appended or prepended, but
	/// recalculateInlineWidth rebuilds area.ipd without them.
	/// </summary>
	private ObjectList textItems = new ObjectList();
	/// <summary>
	/// Inline areas that the stackers position; the bidi _1 swaps in a new reordered list, so a
	/// reference taken earlier from getInlineItems may no longer be the line's list.
	/// </summary>
	private ObjectList inlineItems = new ObjectList();

	public LineArea()
	{
	}

	public ObjectList getInlineItems()
	{
		return inlineItems;
	}

	public override object Clone()
	{
		// The copy's two lists are then swapped for clones of this line's lists rather than
		// sharing the same list objects.
		LineArea copy = (LineArea)base.Clone();
		if (textItems != null) {
			copy.textItems = (ObjectList)textItems.Clone();
		}
		if (inlineItems != null) {
			copy.inlineItems = (ObjectList)inlineItems.Clone();
		}
		return copy;
	}

	public bool isAbsolutelyPositioned()
	{
		return false;
	}

	public void SetPageBoundaries(bool start, bool end)
	{
		pageStart = start;
		pageEnd = end;
	}

	public void appendText(TextNode text)
	{
		if (text != null) {
			textItems.Add(text);
			// A text width is added whatever its value, unlike the positive-only rule appendInline
			// uses.
			area.ipd += text.area.ipd;
			setHasDynamicContent(getHasDynamicContent() || text.getHasDynamicContent());
		}
	}

	public void appendInline(InlineArea inline)
	{
		if (inline != null) {
			inline.setParent(this);
			inlineItems.Add(inline);
			// Zero or negative inline widths are not added, and removeBreakBoxAt does not subtract
			// them either.
			if (inline.area.ipd > 0) {
				area.ipd += inline.area.ipd;
			}
			// Dynamic content is sticky: once true it stays true however many static inlines
			// follow.
			if (!getHasDynamicContent()) {
				setHasDynamicContent(inline.getHasDynamicContent());
			}
			// The inline takes the line's orientation as it is now; calculateTraitsRecursively
			// later rotates only text items, not inlines.
			inline.SetOrientation(position.orientation);
		}
	}

	public void prependInline(InlineArea inline)
	{
		if (inline != null) {
			inline.setParent(this);
			// Inserted at the front; its width is added whatever its sign, unlike appendInline.
			inlineItems.Insert(0, inline);
			area.ipd += inline.area.ipd;
			setHasDynamicContent(getHasDynamicContent() || inline.getHasDynamicContent());
			inline.SetOrientation(position.orientation);
		}
	}

	public void prependText(TextNode text)
	{
		if (text != null) {
			textItems.Insert(0, text);
			area.ipd += text.area.ipd;
			setHasDynamicContent(getHasDynamicContent() || text.getHasDynamicContent());
		}
	}

	/// <summary>
	/// Returns this so appends can be chained; a null value adds nothing.
	/// </summary>
	public LineArea appendString(string value)
	{
		if (value != null) {
			TextNode text = new TextNode();
			text.SetText(value);
			appendText(text);
		}
		return this;
	}

	public ObjectList GetPageAncestor()
	{
		return textItems;
	}

	public bool hasTextItems()
	{
		return textItems.isEmpty();
	}

	public bool hasNoInlineItems()
	{
		return inlineItems == null || inlineItems.size() == 0;
	}

	public void removeLastInline()
	{
		// Only a trailing BreakBox is removed; any other last item stays, as removeBreakBoxAt
		// decides.
		if (inlineItems.isEmpty() || inlineItems.Count == 0) {
			return;
		}
		removeBreakBoxAt(inlineItems.Count - 1);
	}

	/// <summary>
	/// Only a BreakBox at the index is removed and its width, if positive, subtracted; any other item, or an
	/// index past the end, leaves the line unchanged.
	/// </summary>
	private void removeBreakBoxAt(int index)
	{
		if (inlineItems.isEmpty() || index >= inlineItems.Count) {
			return;
		}
		InlineArea item = (InlineArea)inlineItems[index];
		if (item is BreakBox) {
			if (item.area.ipd > 0) {
				area.ipd -= item.area.ipd;
			}
			inlineItems.RemoveAt(index);
		}
	}

	public void removeFirstInline()
	{
		removeBreakBoxAt(0);
	}

	public float getLastInlineHeight()
	{
		if (inlineItems.isEmpty() || inlineItems.Count == 0) {
			// With no inlines the height falls back to property 66 of the line, in points.
			return @get(66).getPts(this);
		}
		InlineArea last = (InlineArea)inlineItems.last();
		return last.GetFontSize();
	}

	public void SetLastInPage(bool value)
	{
		breakSuppressed = value;
	}

	public int recalculateInlineWidth()
	{
		// The width is rebuilt from the inlines alone, each recalculated, so text-item widths drop
		// out and a zero or negative inline width now adds in.
		area.ipd = 0;
		foreach (InlineArea inline in inlineItems) {
			area.ipd += inline.recalculateWidth();
		}
		return area.ipd;
	}

	public void GetRegionAncestor()
	{
		// Only the first text node is trimmed; leading spaces in later nodes stay.
		if (textItems.isEmpty()) {
			return;
		}
		TextNode first = (TextNode)textItems.first();
		first.TrimLeadingSpaces();
	}

	public void InheritPageSequenceValue()
	{
		// Trailing BreakMarkers are dropped but at least one item stays: [text, marker, marker]
		// becomes [text], and a lone [marker] is kept.
		while (textItems.Count > 1 && textItems.last() is BreakMarker) {
			textItems.RemoveAt(textItems.Count - 1);
		}
	}

	public void ResetCachedMetrics()
	{
		if (inlineItems == null || inlineItems.isEmpty()) {
			return;
		}
		// Pops trailing BreakBoxes until another item is last or the list is empty, subtracting
		// each width whatever its sign, unlike removeBreakBoxAt.
		while (!inlineItems.isEmpty()) {
			InlineArea last = (InlineArea)inlineItems.last();
			if (!(last is BreakBox)) {
				return;
			}
			area.ipd -= last.area.ipd;
			inlineItems.RemoveAt(inlineItems.Count - 1);
		}
	}

	public bool isBreakSuppressed()
	{
		return breakSuppressed;
	}

	public int getTextItemCount()
	{
		if (textItems == null) {
			return 0;
		}
		return textItems.Count;
	}

	public int getInlineItemCount()
	{
		if (inlineItems == null) {
			return 0;
		}
		return inlineItems.Count;
	}

	public InlineArea getLastInline()
	{
		if (inlineItems == null || inlineItems.Count == 0) {
			return null;
		}
		return (InlineArea)inlineItems.last();
	}

	public void calculateTraitsRecursively(RenderContext rc, Orientation orientation)
	{
		base.SetOrientation(orientation);
		foreach (TextNode text in textItems) {
			// Only text nodes are rotated here; inline areas keep the orientation they got when
			// appended.
			text.position.orientation = text.ApplyRotation(orientation);
		}
	}

	public bool hasImageItems()
	{
		if (inlineItems.isEmpty()) {
			return false;
		}
		for (int i = 0; i < inlineItems.Count; i++) {
			if (inlineItems[i] is ImageArea) {
				return true;
			}
		}
		return false;
	}

	public int countWhitespaceItems()
	{
		int count = 0;
		foreach (InlineArea inline in inlineItems) {
			if (inline.isWhiteSpace()) {
				count++;
			}
		}
		return count;
	}

	public void setWhitespaceAdjustment(int amount)
	{
		// Works on the same items countWhitespaceItems counts, as isWhiteSpace decides, giving
		// each ShortenLastChar(amount).
		foreach (InlineArea inline in inlineItems) {
			if (inline.isWhiteSpace()) {
				inline.ShortenLastChar(amount);
			}
		}
	}

	public override void dumpPosition()
	{
		ObjectList inlines = getInlineItems();
		// Inline items are dumped when there are any, otherwise the text items, so never both
		// lists.
		if (inlines != null && inlines.Count > 0) {
			foreach (FlowObject2 item in inlineItems) {
				item.dumpPosition();
			}
		} else {
			ObjectList texts = GetPageAncestor();
			if (texts != null) {
				foreach (FlowObject2 item in textItems) {
					item.dumpPosition();
				}
			}
		}
	}

	public bool fitsInWidth(int available)
	{
		return area.bpd <= available;
	}

	public override void offsetChildren(int x, int y)
	{
		// Only inline items move; LineBlockArea.offsetChildren shifts the line's own area first
		// and then calls this.
		foreach (InlineArea inline in inlineItems) {
			inline.OffsetBy(x, y);
		}
	}

	public int getEstimatedDepth()
	{
		// The estimate is property 66 of the line as getMps gives it, whatever the line holds.
		return @get(66).getMps((FlowObject2)this);
	}

	public int getTextCharCount()
	{
		int count = 0;
		if (textItems != null) {
			foreach (TextNode text in textItems) {
				count += text.getEstimatedCharCount();
			}
		}
		return count;
	}

	public bool canBeSplit(BreakContext context)
	{
		return false;
	}

	public void applyAreaOffset(FlowObject2 owner)
	{
		if (inlineItems != null) {
			foreach (InlineArea inline in inlineItems) {
				if (inline is Leader) {
					Leader leader = (Leader)inline;
					// Each Leader is handed the owner's area.an.x through ShouldKeepTogether;
					// other inlines are untouched.
					leader.ShouldKeepTogether(owner.area.an.x);
				}
			}
		}
	}

	public void applyItemShift(int amount)
	{
		if (inlineItems != null) {
			foreach (InlineArea inline in inlineItems) {
				if (inline is Leader) {
					Leader leader = (Leader)inline;
					// Each Leader gets ExpandAllBy(amount); other inlines are untouched.
					leader.ExpandAllBy(amount);
				}
			}
		}
	}

	public void RecalcIfUnlocked(RenderContext rc)
	{
	}

	public void getLengthOfLongestLineForTableAutoFormat(LineLengthStats mc)
	{
		// When property 120 is specified as no-wrap, the line's whole length also raises minLength
		// below.
		bool noWrap = "no-wrap".Equals(@get(120).getSpecified());
		if (inlineItems != null && inlineItems.size() > 0) {
			int total = 0;
			foreach (InlineArea inline in inlineItems) {
				float fontSize = inline.GetFontSize();
				// Length is characters times font size times 1000: 10 characters at 12 give
				// 120000. Only maxLength is raised unless no-wrap.
				total += (int)(inline.GetCharCount() * fontSize * 1000f);
			}
			mc.maxLength = Math.Max(mc.maxLength, total);
			if (noWrap) {
				mc.minLength = Math.Max(mc.minLength, total);
				return;
			}
		} else if (textItems != null && textItems.size() > 0) {
			int total = 0;
			foreach (TextNode text in textItems) {
				float fontSize = text.@get(66).getPts(text);
				total += (int)(text.GetTrimmedLength() * fontSize * 1000f);
			}
			mc.maxLength = Math.Max(mc.maxLength, total);
			if (noWrap) {
				mc.minLength = Math.Max(mc.minLength, total);
			}
		}
	}

	public void ApplyAncestorList(ObjectList images)
	{
		if (inlineItems != null) {
			foreach (InlineArea inline in inlineItems) {
				if (inline is xslfo.transform.fo.ImageBox) {
					xslfo.transform.fo.ImageBox image = (xslfo.transform.fo.ImageBox)inline;
					// Collects the IsHidden() result of each ImageBox, not the box itself.
					images.addItem(image.IsHidden());
				}
			}
		}
	}

	public AreaWriter getWriter()
	{
		return RowWriter.Instance();
	}

	public void ComputeRegionBefore()
	{
		if (inlineItems == null) {
			return;
		}
		foreach (InlineArea inline in inlineItems) {
			// Each inline records the line's x and y as its line origin and is flagged with
			// hasLineOrigin.
			inline.spacing.lineX = area.x;
			inline.spacing.lineY = area.y;
			inline.spacing.hasLineOrigin = true;
		}
	}

	public int getImpliedIPD()
	{
		int widest = 0;
		if (inlineItems != null) {
			foreach (InlineArea inline in inlineItems) {
				// Widest implied width among the inlines; 0 when there are none.
				widest = Math.Max(widest, inline.getImpliedIPD());
			}
		}
		return widest;
	}

	public void accept(AreaVisitor visitor)
	{
		visitor.visit(this);
		// Inline items are visited only for a ChildrenVisitor; text items are not visited here.
		if (visitor is ChildrenVisitor && inlineItems != null) {
			inlineItems.accept(visitor);
		}
	}

	public bool hasTrailingSpace()
	{
		return trailingSpace;
	}

	public void SetFirstInPage(bool value)
	{
		trailingSpace = value;
	}

	public void setStartOffset(int offset)
	{
		startOffset = offset;
	}

	public int getStartOffset()
	{
		return startOffset;
	}

	// The layout side of LineArea: its height as the stackers set it, the alignment of its words
	// and their bidi reordering.
	/// <summary>
	/// The block-progression size of a line, as the stackers set it (the line's area.bpd).
	/// </summary>
	internal class LineSpacing
	{
		private LineArea owner;

		public LineSpacing(LineArea owner)
		{
			this.owner = owner;
		}

		public int Size
		{
			// Reads and writes owner.area.aq directly; the wrapper holds no value of its own.
			get { return owner.area.aq; }
			set { owner.area.aq = value; }
		}
	}

	public LineSpacing Spacing
	{
		// A new wrapper each time; since it only forwards to this line, every instance sees the
		// same Size.
		get { return new LineSpacing(this); }
	}

	/// <summary>
	/// Aligns the words in the width: text-align (text-align-last on the last line of the set or
	/// before a forced break), start and end read against the writing mode. Justify spreads the
	/// room over the spaces and letters, center and right put a spacer first.
	/// </summary>
	public void _1(RenderContext rc, int width)
	{
		// The last-line flag is also passed to DistributeExtraWidth for justified lines.
		bool last = pageEnd || breakSuppressed;
		string align = Alignment();
		// Room to align in excludes the start offset: width 100000 with offset 5000 leaves 95000.
		int available = width - startOffset;
		LineAdjuster adjuster = new LineAdjuster();
		// Only justify, center and right change the line; left, or any other value, leaves it as
		// stacked.
		if ("justify".Equals(align))
		{
			adjuster.DistributeExtraWidth(rc, available, last, this);
		}
		else if ("center".Equals(align))
		{
			adjuster.InsertCenteredBlock(rc, available, this);
		}
		else if ("right".Equals(align))
		{
			adjuster.InsertLeadingBlock(rc, available, this);
		}
	}

	/// <summary>
	/// The alignment of the line: justify, center, left or right.
	/// </summary>
	private string Alignment()
	{
		string align = @get(116).getSpecified();
		bool last = pageEnd || breakSuppressed;
		// On a last line, an unset or relative property 117 keeps property 116 except that justify
		// becomes start; any other value replaces it.
		if (last)
		{
			string alignLast = @get(117).getSpecified();
			if (alignLast == null || "relative".Equals(alignLast))
			{
				if ("justify".Equals(align))
				{
					align = "start";
				}
			}
			else
			{
				align = alignLast;
			}
		}
		// Start and inside, end and outside become left or right by the writing mode: with rl-tb,
		// start gives right and end gives left; otherwise the reverse.
		bool rightToLeft = "rl-tb".Equals(@get(219).getSpecified());
		if ("start".Equals(align) || "inside".Equals(align))
		{
			align = rightToLeft ? "right" : "left";
		}
		else if ("end".Equals(align) || "outside".Equals(align))
		{
			align = rightToLeft ? "left" : "right";
		}
		return align;
	}

	/// <summary>
	/// An inline of the aligned line changed its width by delta (a forward page-number-citation
	/// filled in): the inlines move so that the line is aligned again; in a justified line the
	/// first leader, else the spaces, take up the difference.
	/// </summary>
	public void Realign(InlineArea changed, int delta)
	{
		string align = Alignment();
		// Right shifts by -delta and center by -delta / 2 (integer division), so with delta 10 the
		// items up to the changed one move 10 or 5 left.
		int offset = "right".Equals(align) ? -delta : "center".Equals(align) ? -delta / 2 : 0;
		ObjectList stretch = new ObjectList();
		foreach (InlineArea item in inlineItems)
		{
			// Justify stretches only the first Leader if there is one; otherwise every BreakBox
			// shares the difference.
			if ("justify".Equals(align) && item is Leader)
			{
				stretch.Clear();
				stretch.Add(item);
				break;
			}
			if ("justify".Equals(align) && item is BreakBox)
			{
				stretch.Add(item);
			}
		}
		// The rest is dealt out as rest / count-- so the shares add up exactly: -10 over 3 spaces
		// gives -3, -3 and -4.
		int rest = -delta;
		int count = stretch.Count;
		foreach (InlineArea item in inlineItems)
		{
			// Items after the changed one also get delta added back, so right-aligned items after
			// it stay put and centered ones move right by half.
			item.area._5 += offset;
			if (stretch.Contains(item))
			{
				// Only stretch members divide, so an empty stretch list never divides by zero.
				int share = rest / count--;
				rest -= share;
				item.area.ao += share;
				// Items after a stretched one also move by its share, since that item grew or
				// shrank.
				offset += share;
			}
			if (item == changed)
			{
				offset += delta;
			}
		}
	}

	/// <summary>
	/// Puts the words of the line in visual order with the Unicode bidi algorithm, each word
	/// taken as one unit of the type of its first strong character. Words that end up right to
	/// left have their characters reversed. Returns true when anything changed.
	/// </summary>
	public bool _1(RenderContext rc, int width, bool rightToLeft, PageLayout page)
	{
		// No inlines: nothing to reorder, and false.
		if (inlineItems == null || inlineItems.Count == 0)
		{
			return false;
		}
		LineBreakClassifier classifier = rc.duc();
		int count = inlineItems.Count;
		_1203[] types = new _1203[count];
		bool anyRightToLeft = false;
		for (int i = 0; i < count; i++)
		{
			// Each whole word is one bidi unit, typed by TypeOf.
			types[i] = TypeOf(classifier, (InlineArea)inlineItems[i]);
			if (types[i] == _1203.R || types[i] == _1203.AL || types[i] == _1203.AN)
			{
				anyRightToLeft = true;
			}
		}
		// A left-to-right line with no R, AL or AN word is already in visual order.
		if (!rightToLeft && !anyRightToLeft)
		{
			return false;
		}
		// Base level 1 for right-to-left lines, 0 otherwise; the single break at count makes the
		// whole line one run.
		BidiReorderer reorderer = new BidiReorderer(types, rightToLeft ? 1 : 0);
		reorderer.ResolveLevels();
		int[] levels = reorderer.GetLevels(new int[] { count });
		int[] order = reorderer.GetVisualOrder(new int[] { count });
		bool changed = false;
		ObjectList reordered = new ObjectList(count);
		for (int i = 0; i < count; i++)
		{
			InlineArea item = (InlineArea)inlineItems[order[i]];
			if (order[i] != i)
			{
				changed = true;
			}
			// Only odd-level words typed R or AL with more than one character are reversed; EN and
			// AN words keep their character order.
			if ((levels[order[i]] & 1) != 0 && item.GetCharCount() > 1 && (types[order[i]] == _1203.R || types[order[i]] == _1203.AL))
			{
				item.ReverseChars();
				changed = true;
			}
			reordered.Add(item);
		}
		// The list is replaced, not reordered in place.
		inlineItems = reordered;
		return changed;
	}

	/// <summary>
	/// The bidi type of a word: the type of its first strong character; else a number, a space or
	/// another neutral.
	/// </summary>
	private static _1203 TypeOf(LineBreakClassifier classifier, InlineArea item)
	{
		char[] chars = item.GetCharArray();
		if (chars == null || chars.Length == 0)
		{
			// No characters: whitespace items count as WS, others as ON.
			return item.isWhiteSpace() ? _1203.WS : _1203.ON;
		}
		_1203 weak = _1203.ON;
		bool allSpace = true;
		for (int i = 0; i < chars.Length; i++)
		{
			_1203 type = classifier._1(chars[i]);
			if (type == _1203.L || type == _1203.R || type == _1203.AL)
			{
				// The first L, R or AL character decides at once: with types EN then R, the word
				// is R.
				return type;
			}
			if (type != _1203.WS)
			{
				allSpace = false;
			}
			// Otherwise the first EN or AN seen is kept as the fallback.
			if ((type == _1203.EN || type == _1203.AN) && weak == _1203.ON)
			{
				weak = type;
			}
		}
		// Only when every character is WS is the word WS; mixed neutrals give the fallback, ON if
		// no number was seen.
		if (allSpace)
		{
			return _1203.WS;
		}
		return weak;
	}
}
