/*
 * Spreads the slack of a laid-out LineArea, which is availableWidth minus line.area.ao, across its
 * inline items. Every method does nothing when the slack is zero or negative or there are no
 * items. DistributeExtraWidth justifies the line: first it grows leaders toward their maximum,
 * then it widens break boxes, then it widens the character gaps inside words. InsertLeadingBlock
 * puts the whole slack in a _349 spacer at the front. InsertCenteredBlock puts half of it there.
 */
using System;
using xslfo.properties;
using xslfo.fo;
using torbera;
using xslfo.utils;
using xslfo.properties.rs;

internal class LineAdjuster
{
    public void DistributeExtraWidth(RenderContext context, int availableWidth, bool lastLine, LineArea line)
    {
        // Both calls run before extra is computed, so the slack reflects the line after the first
        // inline is removed.
        line.ResetCachedMetrics();
        line.removeFirstInline();
        int extra = availableWidth - line.area.ao;
        if (extra <= 0)
        {
            return;
        }
        ObjectList items = line.getInlineItems();
        if (items == null || items.Count == 0)
        {
            return;
        }
        int itemCount = items.Count;
        ObjectList expandableLeaders = null;
        int leaderGrowth = 0;
        foreach (InlineArea item in items)
        {
            if (item is Leader)
            {
                // A leader whose area.ao is 0 is only recalculated and does not take part in the
                // growth pass.
                if (item.area.ao == 0)
                {
                    item.recalculateWidth();
                }
                else
                {
                    LeaderLength length = (LeaderLength)item.get(151);
                    // A percentage maximum is of the line's width, taken as the available width.
                    int savedWidth = line.area.ao;
                    // line.area.ao is swapped for availableWidth only while property 282 of the
                    // leader length is resolved, then restored, so that a percentage maximum
                    // resolves against the available width.
                    line.area.ao = availableWidth;
                    int maximum = length.get(282).getMps(item);
                    ((Leader)item).SetReducedWidth(maximum);
                    line.area.ao = savedWidth;
                    // Only leaders whose maximum exceeds their current area.ao are collected, and
                    // leaderGrowth sums the room each one has.
                    if (maximum > item.area.ao)
                    {
                        if (expandableLeaders == null)
                        {
                            expandableLeaders = new ObjectList();
                        }
                        expandableLeaders.Add((Leader)item);
                        leaderGrowth += maximum - item.area.ao;
                    }
                }
            }
        }

        if (expandableLeaders != null && expandableLeaders.dmj() > 0 && leaderGrowth > 0)
        {
            int given = 0;
            foreach (Leader leader in expandableLeaders)
            {
                int room = leader.GetReducedWidth() - leader.area.ao;
                double share = (double)room / (double)leaderGrowth;
                // Each leader takes its share of room times min(extra, leaderGrowth). Example:
                // extra 30 and rooms 20 and 40 (leaderGrowth 60) give growths 10 and 20, extra
                // drops to 0, and the method returns. Truncation can leave a few units for later
                // stages.
                int growth = (int)(share * Math.Min(extra, leaderGrowth));
                leader.area.ao += growth;
                given += growth;
            }
            extra -= given;
            if (extra <= 0)
            {
                return;
            }
        }

        // A line with a single item gets a filler of extra/2 in front of it, and only when that
        // item is empty. Otherwise the slack is left unused.
        if (items.Count == 1)
        {
            InlineArea only = (InlineArea)items._1();
            if (only.isEmpty())
            {
                InlineArea filler = new InlineArea(only.GetFontSize(), context.dua());
                filler.SetFont(only.GetFont());
                filler.area.ao = extra / 2;
                filler.setParent(only.GetParent());
                items.Insert(0, filler);
            }
            return;
        }

        // The arrays are sized by the original item count. Words with one character have no inner
        // gaps and are skipped. A 5-character word adds 4 to gapCount.
        InlineArea[] breaks = new InlineArea[itemCount];
        InlineArea[] words = new InlineArea[itemCount];
        int breakCount = 0;
        int wordCount = 0;
        int gapCount = 0;
        foreach (InlineArea item in items)
        {
            if (item is BreakBox)
            {
                breaks[breakCount++] = item;
            }
            else
            {
                int chars = item.GetCharCount();
                if (chars > 1)
                {
                    words[wordCount++] = item;
                    gapCount += chars - 1;
                }
            }
        }

        int remaining = extra;
        // The configured percentage is clamped to 0..1 and forced to 1 when there are no inner
        // gaps. Example: 60% of extra 50 over 2 break boxes gives perBreak 15. remaining drops by
        // what expandFirstCharBy reports.
        float spaceShare = xslfo.UserAgent.JustificationPercentAllocatedToSpaces / 100f;
        spaceShare = Math.Min(1f, spaceShare);
        spaceShare = Math.Max(0f, spaceShare);
        if (gapCount < 1)
        {
            spaceShare = 1f;
        }
        if (spaceShare != 0f && breakCount > 0)
        {
            int perBreak = (int)(spaceShare * extra / breakCount);
            for (int i = 0; i < breakCount; i++)
            {
                remaining -= breaks[i].expandFirstCharBy(perBreak);
            }
        }
        if (remaining > 0 && gapCount > 0)
        {
            // Integer division leaves a remainder. Example: remaining 20 over 6 gaps gives perGap
            // 3, and the leftover 2 is not placed.
            int perGap = remaining / gapCount;
            for (int i = 0; i < wordCount; i++)
            {
                remaining -= words[i].ShouldKeepTogether(perGap);
            }
        }
    }
    /// <summary>
    /// A null line is ignored. The items list is taken before removeLastInline, and the spacer
    /// copies the font size, font and parent of the first item.
    /// </summary>
    public void InsertLeadingBlock(RenderContext context, int availableWidth, LineArea line)
    {
        if (line == null)
        {
            return;
        }
        ObjectList items = line.getInlineItems();
        line.removeLastInline();
        int extra = availableWidth - line.area.ao;
        if (extra <= 0)
        {
            return;
        }
        if (items == null || items.Count == 0)
        {
            return;
        }
        InlineArea first = (InlineArea)items[0];
        InlineArea spacer = new _349(first.GetFontSize(), context.dua());
        spacer.SetFont(first.GetFont());
        spacer.area.ao = extra;
        spacer.setParent(first.GetParent());
        items.Insert(0, spacer);
    }
    /// <summary>
    /// Unlike the other methods, this one removes no inline item first. An odd slack loses its last
    /// unit, so extra 7 gives a 3-unit spacer.
    /// </summary>
    public void InsertCenteredBlock(RenderContext context, int availableWidth, LineArea line)
    {
        int extra = availableWidth - line.area.ao;
        if (extra <= 0)
        {
            return;
        }
        ObjectList items = line.getInlineItems();
        if (items == null || items.Count == 0)
        {
            return;
        }
        InlineArea first = (InlineArea)items[0];
        InlineArea spacer = new _349(first.GetFontSize(), context.dua());
        spacer.SetFont(first.GetFont());
        spacer.area.ao = extra / 2;
        spacer.setParent(first.GetParent());
        items.Insert(0, spacer);
    }
    public LineAdjuster()
    {

    }
}
