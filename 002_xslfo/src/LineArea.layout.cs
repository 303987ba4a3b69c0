/// <summary>
/// The layout side of LineArea: its height as the stackers set it, the alignment of its words
/// and their bidi reordering.
/// </summary>
internal partial class LineArea
{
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
			get { return owner.area.aq; }
			set { owner.area.aq = value; }
		}
	}

	public LineSpacing Spacing
	{
		get { return new LineSpacing(this); }
	}

	/// <summary>
	/// Aligns the words in the width: text-align (text-align-last on the last line of the set or
	/// before a forced break), start and end read against the writing mode. Justify spreads the
	/// room over the spaces and letters, center and right put a spacer first.
	/// </summary>
	public void _1(RenderContext rc, int width)
	{
		bool last = pageEnd || breakSuppressed;
		string align = Alignment();
		int available = width - startOffset;
		LineAdjuster adjuster = new LineAdjuster();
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
		int offset = "right".Equals(align) ? -delta : "center".Equals(align) ? -delta / 2 : 0;
		ObjectList stretch = new ObjectList();
		foreach (InlineArea item in inlineItems)
		{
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
		int rest = -delta;
		int count = stretch.Count;
		foreach (InlineArea item in inlineItems)
		{
			item.area._5 += offset;
			if (stretch.Contains(item))
			{
				int share = rest / count--;
				rest -= share;
				item.area.ao += share;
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
			types[i] = TypeOf(classifier, (InlineArea)inlineItems[i]);
			if (types[i] == _1203.R || types[i] == _1203.AL || types[i] == _1203.AN)
			{
				anyRightToLeft = true;
			}
		}
		if (!rightToLeft && !anyRightToLeft)
		{
			return false;
		}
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
			if ((levels[order[i]] & 1) != 0 && item.GetCharCount() > 1 && (types[order[i]] == _1203.R || types[order[i]] == _1203.AL))
			{
				item.ReverseChars();
				changed = true;
			}
			reordered.Add(item);
		}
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
			return item.isWhiteSpace() ? _1203.WS : _1203.ON;
		}
		_1203 weak = _1203.ON;
		bool allSpace = true;
		for (int i = 0; i < chars.Length; i++)
		{
			_1203 type = classifier._1(chars[i]);
			if (type == _1203.L || type == _1203.R || type == _1203.AL)
			{
				return type;
			}
			if (type != _1203.WS)
			{
				allSpace = false;
			}
			if ((type == _1203.EN || type == _1203.AN) && weak == _1203.ON)
			{
				weak = type;
			}
		}
		if (allSpace)
		{
			return _1203.WS;
		}
		return weak;
	}
}
