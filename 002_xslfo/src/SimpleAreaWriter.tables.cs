/**
 * writes a leader: by leader-pattern a rule (by rule-style solid, double or dashed), a row of dots
 * or nothing (space); then its destination
 */
partial class SimpleAreaWriter
{
	private const short LEADER_PATTERN = 149;

	private const short RULE_STYLE = 152;

	public override void write(Page page, object obj)
	{
		Leader leader = obj as Leader;
		if (leader == null)
		{
			base.write(page, obj);
			return;
		}

		WriteAttributes(page, leader);
		WriteDecorations(page, leader);

		string pattern = leader.@get(LEADER_PATTERN).getSpecified();
		if ("rule".Equals(pattern))
		{
			string style = leader.@get(RULE_STYLE).getSpecified();
			ContentAppender rule = null;
			if ("double".Equals(style))
			{
				rule = leader.GetPageAncestor();
			}
			else if ("dashed".Equals(style) || "dotted".Equals(style))
			{
				rule = leader.GetRegionAncestor();
			}
			else if (!"none".Equals(style))
			{
				rule = leader.BuildRule();
			}
			if (rule != null)
			{
				foreach (IRenderable drawable in rule.GetItems())
				{
					page.AddDrawable(drawable);
				}
			}
		}
		else if ("dots".Equals(pattern) || "use-content".Equals(pattern))
		{
			WriterRegistry.WriteChildren(page, leader.BuildLeaderDots(page.dte()));
		}

		WriteDestinationIfNeeded(page, leader);
	}
}
