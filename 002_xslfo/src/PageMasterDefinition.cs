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
		bool first = (pagesNamed == 0);
		pagesNamed++;
		while (current < specifiers.Count)
		{
			SubSequenceSpecifier specifier = (SubSequenceSpecifier)specifiers[current];
			string name = specifier.NextMaster(first, odd);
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
		return ((SubSequenceSpecifier)specifiers[specifiers.Count - 1]).LastMaster(first, odd);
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
	public abstract string NextMaster(bool first, bool odd);

	/// <summary>
	/// the master name to use when every specifier is used up
	/// </summary>
	public abstract string LastMaster(bool first, bool odd);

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

	public override string NextMaster(bool first, bool odd)
	{
		if (used)
		{
			return null;
		}
		used = true;
		return @get(186).getString();
	}

	public override string LastMaster(bool first, bool odd)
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

	public override string NextMaster(bool first, bool odd)
	{
		int maximum = GetMaximumRepeats();
		if (maximum >= 0 && count >= maximum)
		{
			return null;
		}
		count++;
		return @get(186).getString();
	}

	public override string LastMaster(bool first, bool odd)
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

	public override string NextMaster(bool first, bool odd)
	{
		int maximum = GetMaximumRepeats();
		if (maximum >= 0 && count >= maximum)
		{
			return null;
		}
		count++;
		return LastMaster(first, odd);
	}

	public override string LastMaster(bool first, bool odd)
	{
		foreach (ConditionalPageMasterReference alternative in alternatives)
		{
			if (alternative.Matches(first, odd))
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

	public override void Reset()
	{
		count = 0;
	}
}

/// <summary>
/// fo:conditional-page-master-reference: a master with page-position, odd-or-even and
/// blank-or-not-blank conditions. Pages are never blank here and "last" is not known while the
/// master is chosen, so blank-or-not-blank="blank" and page-position="last" never match.
/// </summary>
internal partial class ConditionalPageMasterReference : FlowObject2
{
	public bool Matches(bool first, bool odd)
	{
		string position = @get(191).getString();
		if (position != null)
		{
			if ("first".Equals(position) && !first)
			{
				return false;
			}
			if ("rest".Equals(position) && first)
			{
				return false;
			}
			if ("last".Equals(position))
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
		string blank = @get(178).getString();
		if ("blank".Equals(blank))
		{
			return false;
		}
		return true;
	}
}
