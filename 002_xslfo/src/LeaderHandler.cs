using System;
using xslfo.collections;
using xslfo.utils;
using xslfo.properties;
using xslfo.fo;
using xslfo.properties.rs;

internal class LeaderHandler : FoNodeHandler
{

    public override void start(LayoutContext context, GenericMap attrs)
    {
        // create the current object
        LeaderNode leader = new LeaderNode();
        leader.InitializeFromAttributes(attrs, context);

        Property pattern = leader.get(149);//leaderpattern
        string patternValue = pattern.getSpecified();
        // use-content falls back to dots, but patternValue keeps the original, so the content skip
        // below still happens.
        if ("use-content".Equals(patternValue))
        {
            global::torbera.logging.Logger.getLogger().warning("fo:leader at "+leader.GetLocationText()+" pattern='use-content' is not supported, using 'dots'");
            pattern.setSpecified("dots");

        }

        // add leader to the current container
        FoTreeHandler tree = context.cyu;
        // A leader outside any block is only warned about and never added to a container.
        if (tree.HasBlocks())
        {
            tree.AddInline(leader);
        }
        else
        {
            global::torbera.logging.Logger.getLogger().warning("Found a fo:leader element outside a fo:block element ");
        }

        // the content is left out with the pattern it was for: the element is consumed whole
        if ("use-content".Equals(patternValue))
        {
            // The whole element, children included, is read and discarded. ContentConsumed is set,
            // and the method returns before registering the leader as placeholder.
            context.Reader.MoveToElement();
            context.Reader.ReadOuterXml();
            context.ContentConsumed = true;
            return;
        }

        // register the leader as the current placeholder
        context._1((FlowObject2)leader);
    }




}
