/// <summary>
/// Resolves the space between two adjacent words of a line from their space-end and space-start
/// (optimum, conditionality and precedence).
/// </summary>
internal partial class KerningContext
{
	public KerningContext()
	{
	}

	/// <summary>
	/// Forced spaces add up; otherwise the higher precedence wins, and on equal precedence the
	/// larger space. A space-start that is not retained is dropped at the start of a line.
	/// </summary>
	public SpaceSpec _1(InlineArea previous, InlineArea word, bool atLineStart)
	{
		int before = word.spacing._8;
		string precedenceBefore = word.spacing.bnr;
		if (atLineStart && !word.spacing.bnp)
		{
			before = 0;
		}
		int after = 0;
		string precedenceAfter = null;
		if (previous != null && !atLineStart)
		{
			after = previous.spacing._9;
			precedenceAfter = previous.spacing.bns;
		}
		bool forceBefore = "force".Equals(precedenceBefore);
		bool forceAfter = "force".Equals(precedenceAfter);
		int value;
		if (forceBefore || forceAfter)
		{
			value = (forceBefore ? before : 0) + (forceAfter ? after : 0);
		}
		else
		{
			int rankBefore = Rank(precedenceBefore);
			int rankAfter = Rank(precedenceAfter);
			if (rankBefore > rankAfter)
			{
				value = before;
			}
			else if (rankAfter > rankBefore)
			{
				value = after;
			}
			else
			{
				value = System.Math.Max(before, after);
			}
		}
		SpaceSpec spec = new SpaceSpec();
		spec.GetLength().SetUniform(value);
		return spec;
	}

	private static int Rank(string precedence)
	{
		int rank;
		if (precedence != null && int.TryParse(precedence, out rank))
		{
			return rank;
		}
		return 0;
	}
}
