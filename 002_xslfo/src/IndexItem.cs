/// <summary>
/// fo:index-item: the ref-index-key (223) whose page citations it lists.
/// </summary>
internal partial class IndexItem : FlowObject2
{
	public IndexItem()
	{
	}
}

/// <summary>
/// fo:page-index: built as the range handler builds its container (ConditionalContainer): it
/// accepts text, and its properties pass to the text and index items inside it.
/// </summary>
internal partial class IndexPage : ConditionalContainer
{
	public IndexPage()
	{
	}
}

/// <summary>
/// A page citation of an index key: the page, or the range of pages, an indexed element was laid
/// out on.
/// </summary>
internal partial class TextNode2
{
	private int firstPage;
	private int lastPage;

	public TextNode2(int firstPage, int lastPage)
	{
		this.firstPage = firstPage;
		this.lastPage = lastPage;
	}

	public int GetFirstPage()
	{
		return firstPage;
	}

	public int GetLastPage()
	{
		return lastPage;
	}

	/// <summary>
	/// appends "5", or "5-7" for a range with "-" as separator
	/// </summary>
	public void getText(System.Text.StringBuilder sb, string rangeSeparator)
	{
		sb.Append(firstPage);
		if (lastPage > firstPage)
		{
			sb.Append(rangeSeparator).Append(lastPage);
		}
	}
}

/// <summary>
/// Helpers for lists of page citations.
/// </summary>
internal static class NodeListUtil
{
	/// <summary>
	/// The citations in page order without those that have no page yet (page below 1), merged into
	/// ranges where they overlap or adjoin; null when none is left.
	/// </summary>
	public static ObjectList _1(ObjectList citations)
	{
		if (citations == null)
		{
			return null;
		}
		System.Collections.ArrayList kept = new System.Collections.ArrayList();
		foreach (TextNode2 citation in citations)
		{
			if (citation.GetFirstPage() < 1)
			{
				continue;
			}
			bool repeated = false;
			foreach (TextNode2 other in kept)
			{
				if (other.GetFirstPage() == citation.GetFirstPage() && other.GetLastPage() == citation.GetLastPage())
				{
					repeated = true;
					break;
				}
			}
			if (!repeated)
			{
				kept.Add(citation);
			}
		}
		if (kept.Count == 0)
		{
			return null;
		}
		kept.Sort(new CitationOrder());
		// citations that overlap or follow on without a gap merge into one range
		ObjectList result = new ObjectList();
		TextNode2 last = null;
		foreach (TextNode2 citation in kept)
		{
			if (last != null && citation.GetFirstPage() <= last.GetLastPage() + 1)
			{
				last = new TextNode2(last.GetFirstPage(), System.Math.Max(last.GetLastPage(), citation.GetLastPage()));
				result[result.Count - 1] = last;
				continue;
			}
			last = citation;
			result.Add(citation);
		}
		return result;
	}

	private class CitationOrder : System.Collections.IComparer
	{
		public int Compare(object a, object b)
		{
			int first = ((TextNode2)a).GetFirstPage() - ((TextNode2)b).GetFirstPage();
			if (first != 0)
			{
				return first;
			}
			return ((TextNode2)a).GetLastPage() - ((TextNode2)b).GetLastPage();
		}
	}
}
