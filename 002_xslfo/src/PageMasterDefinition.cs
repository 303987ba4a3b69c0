using torbera.logging;

/// <summary>
/// fo:page-sequence-master: an ordered list of sub-sequence specifiers that picks the
/// simple-page-master of each page of a page sequence.
/// </summary>
internal partial class PageMasterDefinition : NamedElement
{
	private ObjectList specifiers = new ObjectList();

	/// <summary>
	/// the specifier in use
	/// </summary>
	private int current = 0;

	/// <summary>
	/// the pages named since the last reset
	/// </summary>
	private int pagesNamed = 0;

	public PageMasterDefinition(string name) : base(name)
	{
	}

	public void AddChild(SubSequenceSpecifier specifier)
	{
		specifiers.Add(specifier);
	}

	/// <summary>
	/// rewinds to the first specifier; called when a page sequence using this master starts
	/// </summary>
	public override void reset()
	{
		current = 0;
		pagesNamed = 0;
		foreach (SubSequenceSpecifier specifier in specifiers)
		{
			specifier.Reset();
		}
	}

	/// <summary>
	/// Returns the simple-page-master name for the next page and advances. The argument tells
	/// whether that page has an odd page number; whether it is the first page of the sequence
	/// follows from the calls since the last reset. When every specifier is used up, the last one
	/// keeps supplying its master, after a warning.
	/// </summary>
	public string _1(bool odd)
	{
		return _1(odd, false);
	}

	/// <summary>
	/// the same, for a page that is blank (blank-or-not-blank) or not
	/// </summary>
	public string _1(bool odd, bool blank)
	{
		bool first = (pagesNamed == 0);
		pagesNamed++;
		while (current < specifiers.Count)
		{
			SubSequenceSpecifier specifier = (SubSequenceSpecifier)specifiers[current];
			string name = specifier.NextMaster(first, odd, blank);
			if (name != null)
			{
				return name;
			}
			current++;
		}
		if (specifiers.Count == 0)
		{
			Logger.getLogger().severe("fo:page-sequence-master '" + GetName() + "' has no sub-sequence specifier");
			return null;
		}
		Logger.getLogger().warning("fo:page-sequence-master '" + GetName() + "' has run out of page masters, reusing the last one");
		return ((SubSequenceSpecifier)specifiers[specifiers.Count - 1]).LastMaster(first, odd, blank);
	}

	/// <summary>
	/// The master for the page last named once it is known to be the last page of the page
	/// sequence: the first alternative of the repeatable-page-master-alternatives in use whose
	/// conditions hold for a last page; null when no alternatives are in use or none holds.
	/// </summary>
	public string GetLastPageMaster(bool odd, bool blank)
	{
		int index = current < specifiers.Count ? current : specifiers.Count - 1;
		RepeatablePageMasterAlternatives alternatives = index < 0 ? null : specifiers[index] as RepeatablePageMasterAlternatives;
		if (alternatives == null)
		{
			return null;
		}
		return alternatives.GetLastPageMaster(pagesNamed == 1, odd, blank);
	}
}

/// <summary>
/// A child of fo:page-sequence-master that names the masters of a run of pages.
/// </summary>
internal abstract partial class SubSequenceSpecifier : FlowObject2
{
	/// <summary>
	/// the master name of the next page, or null when this specifier is used up
	/// </summary>
	public abstract string NextMaster(bool first, bool odd, bool blank);

	/// <summary>
	/// the master name to use when every specifier is used up
	/// </summary>
	public abstract string LastMaster(bool first, bool odd, bool blank);

	public virtual void Reset()
	{
	}

	/// <summary>
	/// maximum-repeats as a number; "no-limit" (or anything that is not a number) gives -1
	/// </summary>
	protected int GetMaximumRepeats()
	{
		string value = @get(187).getString();
		int repeats;
		if (value != null && int.TryParse(value.Trim(), out repeats))
		{
			return repeats;
		}
		return -1;
	}
}

/// <summary>
/// fo:single-page-master-reference: one page.
/// </summary>
internal partial class SinglePageMasterReference : SubSequenceSpecifier
{
	private bool used = false;

	public override string NextMaster(bool first, bool odd, bool blank)
	{
		if (used)
		{
			return null;
		}
		used = true;
		return @get(186).getString();
	}

	public override string LastMaster(bool first, bool odd, bool blank)
	{
		return @get(186).getString();
	}

	public override void Reset()
	{
		used = false;
	}
}

/// <summary>
/// fo:repeatable-page-master-reference: the same master up to maximum-repeats times.
/// </summary>
internal partial class RepeatablePageMasterReference : SubSequenceSpecifier
{
	private int count = 0;

	public override string NextMaster(bool first, bool odd, bool blank)
	{
		int maximum = GetMaximumRepeats();
		if (maximum >= 0 && count >= maximum)
		{
			return null;
		}
		count++;
		return @get(186).getString();
	}

	public override string LastMaster(bool first, bool odd, bool blank)
	{
		return @get(186).getString();
	}

	public override void Reset()
	{
		count = 0;
	}
}

/// <summary>
/// fo:repeatable-page-master-alternatives: up to maximum-repeats pages, each taking the first
/// conditional reference whose conditions hold.
/// </summary>
internal partial class RepeatablePageMasterAlternatives : SubSequenceSpecifier
{
	private ObjectList alternatives = new ObjectList();
	private int count = 0;

	public void AddChild(ConditionalPageMasterReference alternative)
	{
		alternatives.Add(alternative);
	}

	public override string NextMaster(bool first, bool odd, bool blank)
	{
		int maximum = GetMaximumRepeats();
		if (maximum >= 0 && count >= maximum)
		{
			return null;
		}
		count++;
		return LastMaster(first, odd, blank);
	}

	public override string LastMaster(bool first, bool odd, bool blank)
	{
		foreach (ConditionalPageMasterReference alternative in alternatives)
		{
			if (alternative.Matches(first, odd, blank, false))
			{
				return alternative.@get(186).getString();
			}
		}
		// no condition holds: the last alternative is the least specific one in practice
		if (alternatives.Count > 0)
		{
			Logger.getLogger().warning("no fo:conditional-page-master-reference matches a page, using the last one");
			return ((ConditionalPageMasterReference)alternatives[alternatives.Count - 1]).@get(186).getString();
		}
		return null;
	}

	public string GetLastPageMaster(bool first, bool odd, bool blank)
	{
		foreach (ConditionalPageMasterReference alternative in alternatives)
		{
			if (alternative.Matches(first, odd, blank, true))
			{
				return alternative.@get(186).getString();
			}
		}
		return null;
	}

	public override void Reset()
	{
		count = 0;
	}
}

/// <summary>
/// fo:conditional-page-master-reference: a master with page-position, odd-or-even and
/// blank-or-not-blank conditions. A page is blank when the page sequence adds it without content
/// (force-page-count, a break to an odd or even page). Whether a page is the last is known only
/// once it is laid out: "last" matches when the page driver asks again for the last page, and
/// "rest" then no longer does.
/// </summary>
internal partial class ConditionalPageMasterReference : FlowObject2
{
	public bool Matches(bool first, bool odd, bool blank, bool last)
	{
		string position = @get(191).getString();
		if (position != null)
		{
			if ("first".Equals(position) && !first)
			{
				return false;
			}
			if ("rest".Equals(position) && (first || last))
			{
				return false;
			}
			if ("last".Equals(position) && !last)
			{
				return false;
			}
		}
		string oddOrEven = @get(189).getString();
		if (oddOrEven != null)
		{
			if ("odd".Equals(oddOrEven) && !odd)
			{
				return false;
			}
			if ("even".Equals(oddOrEven) && odd)
			{
				return false;
			}
		}
		string blankOrNot = @get(178).getString();
		if ("blank".Equals(blankOrNot) && !blank)
		{
			return false;
		}
		if ("not-blank".Equals(blankOrNot) && blank)
		{
			return false;
		}
		return true;
	}
}
