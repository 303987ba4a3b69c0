/*
 * Lays out the inline content of a LineBlockArea as LineArea lines. LayoutBlock runs four stages
 * in a fixed order: PrepareWords gathers the block's inline items, either from its pending lines
 * or by building them from text nodes with CreateWords, and trims and collapses white space;
 * BuildLines then places those items on lines that fit the given width; ApplyBidi reorders lines
 * unless the user agent disables it; FinishLines completes each line. The word list and the
 * block's pending lines are the shared state: PrepareWords empties the pending lines, and
 * BuildLines and BreakWord add new ones. When a line breaks, items are put back at index 0 of the
 * word list so the next line picks them up.
 */
using System;
using System.Collections;
using torbera.logging;
using xslfo;
using xslfo.properties;

internal class BlockLayoutEngine
{
	/// <summary>
	/// lines is fetched before PrepareWords runs, and the later stages iterate that same object, so
	/// it holds the lines that BuildLines adds through addPendingLine.
	/// </summary>
	public void LayoutBlock(RenderContext context, int width, LineBlockArea block)
	{
		// Right-to-left holds only when property 219 is specified exactly as "rl-tb". It stops
		// trailing spaces being trimmed and is passed on to the bidi stage.
		bool rightToLeft = "rl-tb".Equals(block.@get(219).getSpecified());
		ObjectList words = context.dva();
		ObjectList lines = block.getPendingLines();
		PrepareWords(context, rightToLeft, width, block, words);
		BuildLines(context, width, block, lines, words);
		// When DisableBIDI is set, only the bidi stage is skipped; FinishLines still runs on every
		// line.
		if (!xslfo.UserAgent.DisableBIDI)
		{
			ApplyBidi(context, width, lines, rightToLeft, context.dua());
		}
		FinishLines(context, width, lines);
	}

	/// <summary>
	/// Fills words with inline items and clears the block's pending lines. If the block does not
	/// have all its lines, has pending lines, and its first pending line's ao equals the block's
	/// ao, it returns at once: words stays empty and the pending lines are left untouched.
	/// </summary>
	private void PrepareWords(RenderContext context, bool rightToLeft, int width, LineBlockArea block, ObjectList words)
	{
		words.Clear();
		bool reuseCommitted = false;
		LineArea firstLine = null;
		if (!block.hasAllLines() && block.getPendingLineCount() > 0)
		{
			firstLine = (LineArea)block.getPendingLines()._1();
			int lineWidth = firstLine.area.ao;
			int blockWidth = block.area.ao;
			if (lineWidth == blockWidth)
			{
				return;
			}
			// Pending lines whose ao differs from the block's are turned back into words, with a
			// TextDecorationBox space after every line.
			reuseCommitted = true;
		}
		bool preserve = false;
		// Only the exact value "preserve" of property 114 sets preserve; any other value,
		// including a null string, leaves it false.
		string treatment = block.@get(114).getString();
		if ("preserve".Equals(treatment))
		{
			preserve = true;
		}
		if (reuseCommitted)
		{
			CollectCommittedWords(context, block, true, words);
		}
		else
		{
			bool sealedEmpty = false;
			// A sealed block whose GetPageAncestor() is 0 reuses its committed lines, with
			// SpaceBox separators only between lines. Any other block has its pending lines
			// rebuilt from all lines, normalized, turned into words from their text nodes, and is
			// then sealed.
			if (block.isSealed() && block.GetPageAncestor() == 0)
			{
				sealedEmpty = true;
			}
			if (sealedEmpty && block.isSealed())
			{
				CollectCommittedWords(context, block, words);
			}
			else
			{
				// restorePendingFromAll must come first because NormalizeLines and
				// CreateWordsFromPending both read the pending lines.
				block.restorePendingFromAll();
				NormalizeLines(block.getPendingLines(), preserve);
				CreateWordsFromPending(context, block, words);
				block.seal();
			}
		}
		// Every collected item is reparented to the block, including items taken from earlier
		// lines.
		IEnumerator iterator = words.GetEnumerator();
		while (iterator.MoveNext())
		{
			InlineArea item = (InlineArea)iterator.Current;
			item.setParent(block);
		}
		// Unless preserve or right-to-left is set, the loop drops the item that words._2()
		// returns, through words._4(), while it is a SpaceBox or a BreakBox whose
		// ComputeRegionAfter is true. Any other item, or a BreakBox returning false, ends the
		// loop.
		if ((!preserve) && (!rightToLeft) && words != null && words.Count > 0)
		{
			while (words.Count > 0)
			{
				InlineArea last = (InlineArea)words._2();
				if (last is BreakBox)
				{
					bool removable = last.ComputeRegionAfter();
					if (!removable)
						break;
					words._4();
				}
				else if (last is SpaceBox)
				{
					words._4();
				}
				else
					break;
			}
		}
		foreach (InlineArea word in words)
		{
			// Every word's at is set to the block's at plus 5, overriding the at values that
			// CreateWords copied from nodes.
			word.area.at = block.area.at + 5;
		}
		// Collapsing first means the treatment pass only sees whitespace that ComputeRegionAfter
		// let stay.
		CollapseWhiteSpace(words, preserve);
		ApplyWhiteSpaceTreatment(words, preserve);
		// Pending lines are cleared here because BuildLines adds fresh ones through
		// addPendingLine.
		block.clearPendingLines();
		// A negative width is only logged; layout goes on with it.
		if (width < 0)
		{
			Logger.getLogger().warning("Block has negative width");
		}
	}

	/// <summary>
	/// clipOverflow is true only when property 120 is "no-wrap" and property 145 is either
	/// "hidden", or "auto" while OverflowIsVisible is false. The loop runs until the word list is
	/// empty, and each line is closed by a line break, by BreakWord, or at the end.
	/// </summary>
	private void BuildLines(RenderContext context, int width, LineBlockArea block, ObjectList lines, ObjectList words)
	{
		bool clipOverflow = false;
		if ("no-wrap".Equals(block.@get(120).getString()))
		{
			string overflow = block.@get(145).getString();
			if ("auto".Equals(overflow))
			{
				clipOverflow = !xslfo.UserAgent.OverflowIsVisible;
			}
			else if ("hidden".Equals(overflow))
			{
				clipOverflow = true;
			}
		}
		// Only the first line gets the start offset from property 118. Lines made later by
		// CommitLine or BreakWord use the two-argument CreateLine, which does not set it.
		int startOffset = block.@get(118).getMps(block);
		context.dua();
		InlineArea previous = null;
		KerningContext kerning = context.dul();
		LineArea line = CreateLine(block, block, startOffset);
		// firstWord is used only in ForceSplitWord's warning text.
		InlineArea firstWord = null;
		if (words.dmj() > 0)
		{
			firstWord = (InlineArea)words._1();
		}
		while (words.Count > 0)
		{
			InlineArea word = (InlineArea)words._3();
			PrepareWord(context, block, word);
			// A BreakBox is skipped, and does not become previous, when previous's spacing._9 is
			// greater than its ao. Every other item goes on to be placed.
			if ((!(word is BreakBox)) || (previous == null) || (previous.spacing._9 <= word.area.ao))
			{
				// Reducible items are shrunk to the room before any placement decision is made.
				ReduceToFit(width, line, word);
				if (word.isLineBreak())
				{
					line = CommitLine(block, line);
				}
				else if (!(line.hasNoInlineItems() && word.isWhiteSpace() && (!word.mustBeRendered()) && (!word.IsPreserveSpace())))
				{
					line = PlaceWord(context, block, words, width, clipOverflow, kerning, line, previous, word, firstWord);
				}
				previous = word;
			}
		}
		// The open line is added only if it holds items, so an empty word list adds no line.
		if (!line.hasNoInlineItems())
		{
			block.addPendingLine(line);
		}
		// Cached metrics are reset on every line in lines once all lines are added.
		foreach (LineArea pending in lines)
		{
			pending.ResetCachedMetrics();
		}
	}

	/// <summary>
	/// Each line is told whether it is first and whether it is last before its _1 call. With a
	/// single line, index 0 equals lastIndex 0, so both flags are true.
	/// </summary>
	private void FinishLines(RenderContext context, int width, ObjectList lines)
	{
		if (lines != null)
		{
			int lastIndex = lines.Count - 1;
			int index = 0;
			foreach (LineArea line in lines)
			{
				line.SetPageBoundaries(index == 0, index == lastIndex);
				line._1(context, width);
				index++;
			}
		}
	}

	/// <summary>
	/// Only lines for which _1 returns true get recalculateInlineWidth.
	/// </summary>
	private void ApplyBidi(RenderContext context, int width, ObjectList lines, bool rightToLeft, PageLayout page)
	{
		if (lines != null)
		{
			bool changed;
			foreach (LineArea line in lines)
			{
				changed = line._1(context, width, rightToLeft, page);
				if (changed)
				{
					line.recalculateInlineWidth();
				}
			}
		}
	}

	/// <summary>
	/// Only the ASCII space is a break point. A no-break space (U+00A0) and every other character
	/// stay inside words.
	/// </summary>
	private static bool IsBreakingSpace(char character)
	{
		char value = character;
		switch (value)
		{
			case ' ':
				return true;
			case '\x00a0':
				return false;
			default:
				return false;
		}
	}

	/// <summary>
	/// Turns one text node into inline items appended to words; a null node adds nothing. A
	/// FlowableNode adds the single area its make returns, or nothing if make returns null. Other
	/// nodes split their text at spaces into word areas and one TextDecorationBox per space. A node
	/// with no text may instead yield an image or replaced box.
	/// </summary>
	private void CreateWords(RenderContext context, FontProvider fonts, PageLayout page, ObjectList words, TextNode node)
	{
		if (node == null)
		{
			return;
		}
		float fontSize = node.@get(66).getPts(node);
		FontInfo font = fonts.getFont(node);
		bool unicode = font.isUnicode();
		bool keepSpaces = node.IsKeepSpaces();
		int spaceBefore = 0;
		bool retainBefore = false;
		int spaceAfter = 0;
		string precedenceBefore = null;
		string precedenceAfter = null;
		bool retainAfter = false;
		// Space before comes from property 82 if it is specified, else from compound property 89.
		// Its parts 283, 284 and 193 give the length, the "retain" conditionality and the
		// precedence. An auto precedence stays null, and a forced one is stored as "force".
		if (node.HasSpecifiedProperty((short)82))
		{
			spaceBefore = node.@get(82).getMps(node);
		}
		else if (node.HasSpecifiedProperty((short)89))
		{
			xslfo.properties.Property spec = (xslfo.properties.Property)node.@get(89);
			spaceBefore = spec.@get(283).getMps(node);
			string conditionality = spec.@get(284).getSpecified();
			if ("retain".Equals(conditionality))
			{
				retainBefore = true;
			}
			SpacePrecedenceProperty precedence = (SpacePrecedenceProperty)spec.@get(193);
			if (!precedence.isAuto())
			{
				if (((ForceBreakProperty)precedence).IsForced())
				{
					precedenceBefore = "force";
				}
				else
				{
					precedenceBefore = precedence.getSpecified();
				}
			}
		}
		// Space after mirrors space before, using properties 83 and 88.
		if (node.HasSpecifiedProperty((short)83))
		{
			spaceAfter = node.@get(83).getMps(node);
		}
		else if (node.HasSpecifiedProperty((short)88))
		{
			xslfo.properties.Property spec = (xslfo.properties.Property)node.@get(88);
			spaceAfter = spec.@get(283).getMps(node);
			string conditionality = spec.@get(284).getSpecified();
			if ("retain".Equals(conditionality))
			{
				retainAfter = true;
			}
			SpacePrecedenceProperty precedence = (SpacePrecedenceProperty)spec.@get(193);
			if (!precedence.isAuto())
			{
				if (((ForceBreakProperty)precedence).IsForced())
				{
					precedenceAfter = "force";
				}
				else
				{
					precedenceAfter = precedence.getSpecified();
				}
			}
		}
		bool first = true;
		if (node is FlowableNode)
		{
			FlowableNode flowable = (FlowableNode)node;
			InlineArea area = flowable.make(fontSize, context);
			if (area != null)
			{
				((FlowObject2)area).SetLayoutContext(node.dk.cuh);
				area.AdoptProperties(node);
				area.SetFont(font);
				if (keepSpaces)
				{
					area.SetFirstInPage(true);
				}
				// Spacing fields are written only for a non-zero length, so a zero space leaves
				// the area's own values.
				if (spaceBefore != 0)
				{
					area.spacing._8 = spaceBefore;
					area.spacing.bnp = retainBefore;
					area.spacing.bnr = precedenceBefore;
				}
				if (spaceAfter != 0)
				{
					area.spacing._9 = spaceAfter;
					area.spacing.bnq = retainAfter;
					area.spacing.bns = precedenceAfter;
				}
				words.Add(area);
				return;
			}
		}
		else
		{
			InlineArea word = null;
			string text = node.getText(context);
			bool hasDynamicContent = node.getHasDynamicContent();
			if (text != null)
			{
				// Each space ends the current word and adds a space box; any other character is
				// appended to the current word, which is created on first use. Example: "ab c"
				// gives word "ab", a space box, then word "c", which is added after the loop.
				for (int i = 0; i < text.Length; i++)
				{
					char character = text[i];
					// A font that is not Unicode can only hold single-byte codes, so characters
					// from 256 up are mapped first; a result of zero means no equivalent, and the
					// character is kept with a warning.
					if ((!unicode) && character > 255)
					{
						char original = character;
						character = CharacterEncoding._1(character);
						if (character == 0)
						{
							Logger logger = Logger.getLogger();
							string[] parts = new string[5];
							parts[0] = "Cannot find ansi equivalent for unicode character '0x";
							parts[1] = Convert.ToString((int)original, 16);
							parts[2] = "' in font '";
							parts[3] = font.getBaseFont();
							parts[4] = "'";
							logger.warning(string.Concat(parts));
						}
						else
						{
							// When the mapped character has zero width at size 12 and the source
							// was a bullet (U+2022), a middle dot (U+00B7) is used instead.
							int characterWidth = font.getWidthOf(character, 12f);
							if ((characterWidth == 0) && (original == '\u2022'))
							{
								character = '\u00b7';
							}
						}
					}
					if (IsBreakingSpace(character))
					{
						if (word != null)
						{
							words.Add(word);
							word = null;
						}
						TextDecorationBox space = new TextDecorationBox(fontSize, page);
						space.SetFont(font);
						space.AdoptProperties(node);
						space.area.at = node.area.at;
						if (node.IsKeepSpaces())
						{
							space.SetFirstInPage(true);
						}
						space.AddChar(character);
						// Space before goes only to the first item created. A space box takes it
						// when it is non-zero, but a word only when it is positive.
						if (first)
						{
							if (spaceBefore != 0)
							{
								space.spacing._8 = spaceBefore;
								space.spacing.bnp = retainBefore;
								space.spacing.bnr = precedenceBefore;
							}
							first = false;
						}
						words.Add(space);
					}
					else
					{
						if (word == null)
						{
							// DynamicText nodes build the word through their own make; other nodes
							// get a plain InlineArea.
							if (node is DynamicText)
							{
								DynamicText dynamicText = (DynamicText)node;
								word = dynamicText.make(fontSize, context);
							}
							else
							{
								word = new InlineArea(fontSize, page);
							}
							if (node.IsKeepSpaces())
							{
								word.SetFirstInPage(true);
							}
							word.SetFont(font);
							word.AdoptProperties(node);
							word.setHasDynamicContent(hasDynamicContent);
							if (first)
							{
								if (spaceBefore > 0)
								{
									word.spacing._8 = spaceBefore;
									word.spacing.bnp = retainBefore;
									word.spacing.bnr = precedenceBefore;
								}
								first = false;
							}
						}
						word.AddChar(character);
					}
				}
			}
			else
			{
				// A node with no text becomes one replaced item if it is a ReplacedNode that is
				// not marked, or if property 221 is specified. A marked ReplacedNode adds nothing.
				bool replaced = false;
				if (node as ReplacedNode != null)
				{
					ReplacedNode replacedNode = (ReplacedNode)node;
					if (!replacedNode.IsMarked())
					{
						replaced = true;
					}
				}
				else if (node.HasSpecifiedProperty((short)221))
				{
					replaced = true;
				}
				if (replaced)
				{
					if (word != null)
					{
						words.Add(word);
						word = null;
					}
					InlineArea replacedArea = null;
					if (node as ReplacedNode != null)
					{
						ReplacedNode replacedNode = (ReplacedNode)node;
						xslfo.transform.fo.ImageBox image = new xslfo.transform.fo.ImageBox(fontSize, page, replacedNode.GetBuilder());
						replacedArea = image;
					}
					else
					{
						xslfo.transform.fo.ReplacedBox box = new xslfo.transform.fo.ReplacedBox(fontSize, page);
						replacedArea = box;
					}
					if (replacedArea != null)
					{
						replacedArea.SetFont(font);
						replacedArea.AdoptProperties(node);
						replacedArea.area.at = node.area.at;
						if (node.IsKeepSpaces())
						{
							replacedArea.SetFirstInPage(true);
						}
						if (first)
						{
							if (spaceBefore != 0)
							{
								replacedArea.spacing._8 = spaceBefore;
								replacedArea.spacing.bnp = retainBefore;
								replacedArea.spacing.bnr = precedenceBefore;
							}
							first = false;
						}
						words.Add(replacedArea);
					}
				}
			}
			// The word still open when the text ends is added here.
			if (word != null)
			{
				if (node.IsKeepSpaces())
				{
					word.SetFirstInPage(true);
				}
				words.Add(word);
			}
			// Space after is written onto the item returned by words._2(), which need not be one
			// this node created.
			if (spaceAfter != 0)
			{
				if (words != null)
				{
					if (words.dmj() > 0)
					{
						InlineArea last = (InlineArea)words._2();
						last.spacing._9 = spaceAfter;
						last.spacing.bns = precedenceAfter;
						last.spacing.bnq = retainAfter;
					}
				}
			}
		}
	}

	/// <summary>
	/// The default form adds SpaceBox separators between lines rather than a space after every
	/// line.
	/// </summary>
	private void CollectCommittedWords(RenderContext context, LineBlockArea block, ObjectList words)
	{
		CollectCommittedWords(context, block, false, words);
	}

	/// <summary>
	/// Appends every pending line's inline items to words. With asText, a TextDecorationBox space
	/// follows every line, the last included; otherwise a SpaceBox goes only between lines. Each
	/// space is sized by its line's getLastInlineHeight and parented to that line. Example: three
	/// lines give three spaces with asText and two without.
	/// </summary>
	private void CollectCommittedWords(RenderContext context, LineBlockArea block, bool asText, ObjectList words)
	{
		ObjectList lines = block.getPendingLines(); // kids
		block.isSealed();
		if (lines == null)
		{
			return;
		}
		for (int i = 0; i < lines.Count; i++)
		{
			LineArea line = (LineArea)lines[i]; // kid
			CollectionMerger.appendAll(words, line.getInlineItems());
			if (asText)
			{
				float spaceSize = line.getLastInlineHeight(); // space size
				TextDecorationBox space = new TextDecorationBox(spaceSize, context.dua());
				space.setParent(line);
				space.AddChar(' ');
				words.Add(space);
			}
			else if (i + 1 < lines.Count)
			{
				float spaceSize = line.getLastInlineHeight(); // space size
				SpaceBox space = new SpaceBox(spaceSize, context.dua());
				space.setParent(line);
				space.AddChar(' ');
				words.Add(space);
			}
		}
	}

	/// <summary>
	/// Reads each pending line's GetPageAncestor list as text nodes, in order, and passes each to
	/// CreateWords. Page and font provider are fetched once. Null or empty pending lines add
	/// nothing.
	/// </summary>
	private void CreateWordsFromPending(RenderContext context, LineBlockArea block, ObjectList words)
	{
		ObjectList lines = block.getPendingLines();
		if (lines == null || lines.Count == 0)
		{
			return;
		}
		PageLayout page = context.dua();
		FontProvider fonts = context.dtw();
		ObjectList nodes;
		foreach (LineArea line in lines)
		{
			nodes = line.GetPageAncestor();
			var iterator = nodes.GetEnumerator();
			while (iterator.MoveNext())
			{
				TextNode node = (TextNode)iterator.Current;
				CreateWords(context, fonts, page, words, node);
			}
		}
	}

	/// <summary>
	/// Does nothing when there are no lines or when white space is preserved. Otherwise the last
	/// line calls InheritPageSequenceValue, and then two passes run over every line's node list.
	/// </summary>
	private void NormalizeLines(ObjectList lines, bool preserve)
	{
		if (lines.Count < 1)
		{
			return;
		}
		if (preserve)
		{
			return;
		}
		LineArea lastLine = (LineArea)lines[lines.Count - 1];
		lastLine.InheritPageSequenceValue();
		if (!preserve)
		{
			foreach (LineArea line in lines)
			{
				int index = 0;
				ObjectList nodes = line.GetPageAncestor();
				// Where two BreakMarker nodes are adjacent: a SoftHyphenMarker followed by another
				// is kept, while one followed by a different marker drops that follower. A
				// PageMasterChildElement first in the pair removes itself. Index does not advance
				// after a removal, so the new neighbour is checked next.
				while (index < nodes.Count)
				{
					if (index + 1 < nodes.Count && nodes[index] is BreakMarker && nodes[index + 1] is BreakMarker)
					{
						if (nodes[index] is SoftHyphenMarker)
						{
							if (nodes[index + 1] is SoftHyphenMarker)
							{
								index++;
							}
							else
							{
								nodes.RemoveAt(index + 1);
							}
						}
						else if (nodes[index] is PageMasterChildElement)
						{
							nodes.RemoveAt(index);
						}
						else
						{
							index++;
						}
					}
					else
					{
						index++;
					}
				}
			}
		}
		// Each PageMasterChildElement is replaced in place by a single-space text node. The first
		// replacement takes the parent of the node nodes._1() returns; each later one copies the
		// properties and parent of the previous replacement, not of the previous node.
		foreach (LineArea line in lines)
		{
			ObjectList nodes = line.GetPageAncestor();
			int count = nodes.Count;
			TextNode previous = null;
			if (count > 0)
			{
				TextNode firstNode = (TextNode)nodes._1();
				int index = 0;
				while (index < count)
				{
					TextNode node = (TextNode)nodes[index];
					if (node is PageMasterChildElement)
					{
						TextNode replacement = new TextNode(" ");
						if (previous == null)
						{
							replacement.setParent(firstNode.GetParent());
						}
						else
						{
							replacement.AdoptProperties(previous);
							replacement.setParent(previous.GetParent());
						}
						nodes[index] = replacement;
						previous = (TextNode)nodes[index];
					}
					index++;
				}
			}
		}
	}

	/// <summary>
	/// Remove white space characters from the given Vector.
	/// </summary>
	private void CollapseWhiteSpace(ObjectList words, bool preserve)
	{
		// With preserve, SpaceBox items do not count as whitespace. A whitespace item after
		// another whitespace item is removed when its ComputeRegionAfter is true, and
		// previousWhiteSpace stays set after a removal. Example: three removable spaces in a row
		// leave only the first.
		bool previousWhiteSpace = false;
		int index = 0;
		while (index < words.Count)
		{
			InlineArea word = (InlineArea)words[index];
			bool whiteSpace = word.isWhiteSpace();
			if (preserve != false && word is SpaceBox)
			{
				whiteSpace = false;
			}
			if (previousWhiteSpace != false && whiteSpace != false)
			{
				bool removable = word.ComputeRegionAfter();
				if (removable != false)
				{
					words.RemoveAt(index);
				}
				else
				{
					index++;
				}
			}
			else
			{
				index++;
			}
			previousWhiteSpace = whiteSpace;
		}
	}

	/// <summary>
	/// Property 115 of each whitespace item decides what happens to it. "preserve" keeps it. The
	/// three ignore-if values remove it when the next item, the previous kept item, or either one
	/// is a line break. Any other value logs a warning and keeps it. previous tracks only kept
	/// items, so after a removal the next item is checked against the same neighbour.
	/// </summary>
	private void ApplyWhiteSpaceTreatment(ObjectList words, bool preserve)
	{
		InlineArea previous = null;
		int index = 0;
		while (index < words.Count)
		{
			InlineArea word = (InlineArea)words[index];
			bool whiteSpace = word.isWhiteSpace();
			if (preserve != false && word is SpaceBox)
			{
				whiteSpace = false;
			}
			if (whiteSpace != false)
			{
				string treatment = word.@get(115).getString();
				if ("preserve".Equals(treatment))
				{
					previous = word;
					index++;
				}
				else if ("ignore-if-before-linefeed".Equals(treatment))
				{
					if (index + 1 < words.Count && ((InlineArea)words[index + 1]).isLineBreak())
					{
						words.RemoveAt(index);
					}
					else
					{
						previous = word;
						index++;
					}
				}
				else if ("ignore-if-after-linefeed".Equals(treatment))
				{
					if (index > 0 && previous.isLineBreak())
					{
						words.RemoveAt(index);
					}
					else
					{
						previous = word;
						index++;
					}
				}
				else if ("ignore-if-surrounding-linefeed".Equals(treatment))
				{
					if (index > 0 && previous.isLineBreak())
					{
						words.RemoveAt(index);
					}
					else if (index + 1 < words.Count && ((InlineArea)words[index + 1]).isLineBreak())
					{
						words.RemoveAt(index);
					}
					else
					{
						previous = word;
						index++;
					}
				}
				else
				{
					Logger logger = Logger.getLogger();
					object[] parts = new object[5];
					parts[0] = "No implementation for ";
					parts[1] = (short)115;
					parts[2] = " value '";
					parts[3] = treatment;
					parts[4] = "'";
					logger.warning(string.Concat(parts));
					previous = word;
					index++;
				}
			}
			else
			{
				previous = word;
				index++;
			}
		}
	}

	/// <summary>
	/// New lines copy the block's properties, dk.cui and at; only this overload also sets a start
	/// offset.
	/// </summary>
	private LineArea CreateLine(LineBlockArea owner, LineBlockArea block, int startOffset)
	{
		LineArea item = new LineArea();
		item.AdoptProperties(block);
		item.dk.cui = block.dk.cui;
		item.area.at = block.area.at;
		item.setStartOffset(startOffset);
		return item;
	}

	private LineArea CreateLine(LineBlockArea owner, LineBlockArea block)
	{
		LineArea item = new LineArea();
		item.AdoptProperties(block);
		item.dk.cui = block.dk.cui;
		item.area.at = block.area.at;
		return item;
	}

	/// <summary>
	/// Width is computed here with no preceding item; AddWordToLine may compute it again against
	/// the line's last item.
	/// </summary>
	private void PrepareWord(RenderContext context, LineBlockArea block, InlineArea word)
	{
		if ((word as ContainerBox) != null)
		{
			((FlowObject2)word).SetLayoutContext(block.dk.cuh);
		}
		if (word.getHasDynamicContent())
		{
			word.updateDynamicContent(context);
		}
		word.calculateWidth(context, null);
	}

	private void ReduceToFit(int width, LineArea line, InlineArea word)
	{
		// The room is width minus the line's start offset, and an item whose ao equals the room
		// also counts as too wide.
		var tooWide = word.area.ao >= width - line.getStartOffset();

		if (tooWide && word is ReducibleBox)
		{
			var reducible = word as ReducibleBox;
			reducible.reduceWidthTo(width - line.getStartOffset(), true);
		}
	}

	private LineArea CommitLine(LineBlockArea block, LineArea line)
	{
		// A line ended by a forced break is aligned as a last line (text-align-last).
		line.SetLastInPage(true);
		block.addPendingLine(line);
		line = CreateLine(block, block);
		return line;
	}

	/// <summary>
	/// Adds word to the line when total fits within width minus the start offset, after FitLeader
	/// and FitByWordSpacing may shrink it. Total is the line's ao plus the word's ao plus
	/// spacing._10. Otherwise the word is clipped, runs past the edge, or breaks the line. Returns
	/// the line to keep filling.
	/// </summary>
	private LineArea PlaceWord(RenderContext context, LineBlockArea block, ObjectList words, int width, bool clipOverflow, KerningContext kerning, LineArea line, InlineArea previous, InlineArea word, InlineArea firstWord)
	{
		int used = line.area.ao;
		int wordWidth = word.area.ao;
		int total = used + wordWidth;
		// spacing._10 is recomputed through the kerning context only when word has space before or
		// previous has space after; otherwise the stored value is used.
		if (word.spacing._8 != 0 || (previous != null && previous.spacing._9 != 0))
		{
			SpaceSpec spec = kerning._1(previous, word, used == 0);
			word.spacing._10 = spec.GetLength()._3();
		}
		total += word.spacing._10;
		total = FitLeader(width, used, total, clipOverflow, line, word);
		total = FitByWordSpacing(width, used, total, clipOverflow, line, word);
		// Example: width 1000, start offset 50, line ao 700, word ao 200 and spacing 30 give 930,
		// which is at most 950, so the word is appended.
		if (total <= width - line.getStartOffset())
		{
			AddWordToLine(context, line, word);
			return line;
		}
		if (clipOverflow)
		{
			TruncateNoWrap(words, width, used, line, word);
		}
		else if ("no-wrap".Equals(block.@get(120).getString()))
		{
			// visible overflow: a no-wrap line runs on past the edge
			AddWordToLine(context, line, word);
		}
		else
		{
			// The word counts as at line start when used is 0 or less. With a negative start
			// offset, it also counts when used is below the offset's magnitude, so an offset of
			// -20 with used 10 qualifies. At line start the word is split in place; otherwise
			// BreakWord closes the line.
			bool atLineStart = false;
			int startOffset = line.getStartOffset();
			if (startOffset >= 0)
			{
				if (used <= 0)
				{
					atLineStart = true;
				}
			}
			else if (used < -startOffset)
			{
				atLineStart = true;
			}
			if (atLineStart)
			{
				line = ForceSplitWord(context, block, words, width, used, line, word, firstWord);
			}
			else
			{
				line = BreakWord(context, block, words, width, used, line, word);
			}
		}
		return line;
	}

	/// <summary>
	/// Applies only to a Leader that overflows a non-empty line while not clipping. Its minimum is
	/// property 101, or part 281 of it when conditional, and 0 when auto. If that minimum fits the
	/// room left, the leader is reduced to the room. total is then recomputed as used plus the
	/// leader's ao, without spacing._10.
	/// </summary>
	private int FitLeader(int width, int used, int total, bool clipOverflow, LineArea line, InlineArea word)
	{
		if (total > width - line.getStartOffset() && line.hasNoInlineItems() == false && clipOverflow == false && word is Leader)
		{
			int available = width - line.getStartOffset() - used;
			xslfo.properties.Property leaderLength = word.@get(101);
			if (leaderLength is ConditionalLength)
			{
				leaderLength = ((ConditionalLength)leaderLength).@get(281);
			}
			int minimum = 0;
			if (!leaderLength.isAuto())
			{
				minimum = leaderLength.getMps(line, 0);
			}
			if (minimum <= available)
			{
				ReducibleBox reducible = word as ReducibleBox;
				if (reducible != null)
				{
					reducible.reduceWidthTo(available, true);
				}
			}
			total = used + word.area.ao;
		}
		return total;
	}

	/// <summary>
	/// For a one-character item with IsSingleDotChar true that overflows a non-empty line, the
	/// excess is shared among the line's whitespace items. This happens only when each share is
	/// under 0.45 of a space's width. Example: excess 90 over 3 spaces gives 30; with space width
	/// 100 the ratio 0.3 passes and total drops by 90, which exactly fits.
	/// </summary>
	private int FitByWordSpacing(int width, int used, int total, bool clipOverflow, LineArea line, InlineArea word)
	{
		if (total > width - line.getStartOffset() && line.hasNoInlineItems() == false && word.isWhiteSpace() == false && word.GetCharCount() == 1 && clipOverflow == false && word.IsSingleDotChar() == true)
		{
			int excess = total - (width - line.getStartOffset());
			int spaces = line.countWhitespaceItems();
			if (spaces > 0)
			{
				int adjustment = excess / spaces;
				FontInfo font = word.GetFont();
				if (font != null)
				{
					int spaceWidth = font.getWidthOf(' ', word.GetFontSize());
					if (spaceWidth > 0)
					{
						float ratio = (float)adjustment / (float)spaceWidth;
						if (ratio < 0.45)
						{
							line.setWhitespaceAdjustment(adjustment);
							total = total - excess;
						}
					}
				}
			}
		}
		return total;
	}

	/// <summary>
	/// Text items after the first on a line have their width recomputed against the line's last
	/// inline before being appended.
	/// </summary>
	private void AddWordToLine(RenderContext context, LineArea line, InlineArea word)
	{
		if (!word.isAWordWhichIsNotText() && !line.hasNoInlineItems())
		{
			InlineArea last = line.getLastInline();
			word.calculateWidth(context, last);
		}
		line.appendInline(word);
	}

	/// <summary>
	/// After appending what fits, the later loop calls words._3() while the list is non-empty and
	/// words._1() is not a line break, so that line break is left for BuildLines.
	/// </summary>
	private void TruncateNoWrap(ObjectList words, int width, int used, LineArea line, InlineArea word)
	{
		int available = width - line.getStartOffset() - used;
		while (word.area.ao > available && word.GetCharCount() > 0)
		{
			word.GetPageAncestor();
			word.recalculateWidth();
		}
		// A word truncated to the room left, or less, is added.
		if (word.area.ao <= available)
		{
			line.appendInline(word);
		}
		while (words.Count > 0)
		{
			InlineArea next = (InlineArea)words._1();
			if (next.isLineBreak())
			{
				break;
			}
			words._3();
		}
	}

	/// <summary>
	/// Only a word whose first character passes the classifier's dfq is shrunk to the room left. If
	/// it splits into two non-empty parts, both go back at index 0 with word first, and the line
	/// stays open so the fitted part is placed next round. Otherwise the word or its overflow goes
	/// back at index 0, kept items leave the line, and the line is added to the block before a
	/// fresh line is returned.
	/// </summary>
	private LineArea BreakWord(RenderContext context, LineBlockArea block, ObjectList words, int width, int used, LineArea line, InlineArea word)
	{
		bool split = false;
		bool breakable = false;
		LineBreakClassifier classifier = context.duc();
		char[] characters = word.GetCharArray();
		if (characters != null && characters.Length > 0)
		{
			char firstCharacter = characters[0];
			if (classifier.dfq(firstCharacter))
			{
				breakable = true;
			}
		}
		if (!breakable)
		{
			words.Insert(0, word);
		}
		else
		{
			InlineArea overflow = word.shrinkAndReturnOverflow(context, width - line.getStartOffset() - used, true);
			if (overflow.GetCharCount() > 0 && word.GetCharCount() > 0)
			{
				split = true;
				words.Insert(0, overflow);
				words.Insert(0, word);
			}
			else if (overflow.GetCharCount() > 0)
			{
				words.Insert(0, overflow);
			}
			else
			{
				words.Insert(0, word);
			}
		}
		if (!split)
		{
			MoveKeptWords(words, line, word);
			block.addPendingLine(line);
			line = CreateLine(block, block);
		}
		return line;
	}

	/// <summary>
	/// If no content of the word fits the room, the word is not put back in the list. For text
	/// words a warning naming firstWord, and the block location when known, is logged. Otherwise
	/// word and its overflow go back at index 0 for the following rounds.
	/// </summary>
	private LineArea ForceSplitWord(RenderContext context, LineBlockArea block, ObjectList words, int width, int used, LineArea line, InlineArea word, InlineArea firstWord)
	{
		int available = width - line.getStartOffset() - used;
		if (word.willAnyContentFitIn(available) == false)
		{
			if (word.isAWordWhichIsNotText() == false)
			{
				string message = "Column width is too small for any text, first word in column is ";
				System.Text.StringBuilder builder = new System.Text.StringBuilder(message);
				builder.Append(firstWord.ToString());
				if (((FlowObject2)word).GetPageAncestor() != null)
				{
					builder.Append(", block is from ").Append(((FlowObject2)word).GetPageAncestor().GetLocationText());
				}
				Logger.getLogger().warning(builder.ToString());
			}
			return line;
		}
		else
		{
			InlineArea overflow = word.shrinkAndReturnOverflow(context, available, true);
			words.Insert(0, overflow);
			words.Insert(0, word);
			return line;
		}
	}

	/// <summary>
	/// Counts how many items at the line's end must move with word. Each item with
	/// HasKeepWithNextBlockOnly sets kept to the items from it to the end, plus one when it also
	/// keeps with previous and is not first. If word keeps with previous and nothing is kept yet,
	/// the item reached is taken the same way. Example: in [A, B, C], if only C keeps with next,
	/// kept is 1 and B stops the scan.
	/// </summary>
	private void MoveKeptWords(ObjectList words, LineArea line, InlineArea word)
	{
		int kept = 0;
		ObjectList items = line.getInlineItems();
		if (items != null && items.dmj() > 0)
		{
			int count = items.dmj();
			bool keepWithPrevious = word.KeepWithPreviousOnPageOrColumn();
			// The scan runs from the end of the line, keeping the items held by keep-with-next;
			// an item with keep-with-previous keeps the item before it too, if there is one.
			for (int i = count - 1 - kept; i >= 0; i--)
			{
				InlineArea item = (InlineArea)items._1(i);
				if (item.HasKeepWithNextBlockOnly())
				{
					kept = count - i;
					if (item.KeepWithPreviousOnPageOrColumn() && i > 0)
					{
						kept++;
					}
				}
				else if (kept != 0 || !keepWithPrevious)
				{
					break;
				}
				else
				{
					kept = count - i;
					if (item.KeepWithPreviousOnPageOrColumn() && i > 0)
					{
						kept++;
					}
				}
			}
			// kept never exceeds count. When it equals count nothing moves and only an info
			// message is logged, so the line keeps its items; otherwise kept items are passed to
			// words._2 one at a time.
			if (kept == count)
			{
				Logger.getLogger().info("all words on a line have keep-with-next/keep-with-previous");
			}
			else if (kept != 0)
			{
				for (int i = 0; i < kept; i++)
				{
					words._2(items._4());
				}
			}
		}
	}
}
