/*
 * Handles the start and end of block-level formatting objects. start builds a Block through the
 * subclass's makeBlock, configures it from the attributes, passes it to context._1 and then runs
 * checkPositionInParent and attachChildObjectToParent in that order. It then copies property 182
 * onto the block, throwing when that property is null. end runs preEnd and, outside a
 * StaticContent, either passes an unplaced block to context.cyz._1 or periodically checks whether
 * the topmost block under the Flow is deep enough to pass over. Subclasses supply makeBlock and
 * may override the virtual hooks.
 */
using torbera.exceptions;
using torbera.logging;
using xslfo;
using xslfo.collections;
/// <summary>

/// Abstract startElement(FO Block) handler

/// </summary>
internal abstract class BlockElementHandler : FoNodeHandler
{
    /// <summary>
    /// Called once per start, before any attribute is applied, so the returned Block must be new
    /// and unconfigured.
    /// </summary>
    protected abstract Block makeBlock();

    protected virtual void checkAttributesAndConfigure(Block block)
    {
    }

    /// <summary>
    /// The default marks a Flow parent as last-in-page; a null block is a no-op.
    /// </summary>
    protected virtual void checkPositionInParent(LayoutContext context, Block block)
    {
        if (block == null)
        {
            return;
        }
        if (block.GetParent() is Flow)
        {
            ((Flow)block.GetParent()).SetLastInPage(true);
        }
    }

    protected void AssignFlowName(LayoutContext context, Block block)
    {
        // Reads the same property 182 that start reads, and throws with the block's location text
        // when it is null.
        xslfo.properties.Property flowName = context.cyu._1((short)182);
        if (flowName == null)
        {
            throw new TORBERAException(block.GetLocationText() + " fo:block error, cannot determine flow name ");
        }
        block.SetPropertyObject((short)182, flowName);
    }

    /// <summary>
    /// Walks up from the block's parent to the first ContainerNode, adds the block to it and
    /// returns true. It returns false at a Flow or at the root. A direct Flow or StaticContent
    /// parent first marks the block first-in-page.
    /// </summary>
    public virtual bool attachChildObjectToParent(LayoutContext context, Block block)
    {
        FlowObject2 parent = block.GetParent();
        if (parent != null && (parent is Flow || parent is StaticContent))
        {
            block.SetFirstInPage(true);
        }
        while (parent != null)
        {
            if (parent is ContainerNode)
            {
                ((ContainerNode)parent).add(block);
                return true;
            }
            // A Flow ends the search, so a ContainerNode above the Flow is never used.
            if (parent is Flow)
            {
                return false;
            }
            parent = parent.GetParent();
        }
        return false;
    }

    public override void start(LayoutContext context, GenericMap attrs)
    {
        string elementName = context.ebd();
        Block block = makeBlock();
        block.InitializeFromAttributes(attrs, context);
        checkAttributesAndConfigure(block);
        block.updateAfterAttributesSet();
        // Only a warning: a block with span "all" that is not directly under a Flow is still
        // processed.
        string span = block.get((short)147).getSpecified();
        if ("all".Equals(span) && !(block.GetParent() is Flow))
        {
            Logger.getLogger().warning("A block level element  has " + PropertyRegistry.PropertyNames[147] + "='all'.  This should only be done on blocks which are immediately children of fo:flow blocks ");
        }
        context._1((FlowObject2)block);
        if (block.isTextDestination())
        {
            context._1((ITextDestination)block);
        }
        checkPositionInParent(context, block);
        bool attached = attachChildObjectToParent(context, block);
        if (attached)
        {
            block.SetLastInPage(true);
        }
        // Property 182 is read only after the block is attached; a null value throws, with the
        // element name defaulting to "block level".
        xslfo.properties.Property flowName = context.cyu._1((short)182);
        if (flowName == null)
        {
            if (elementName == null)
            {
                elementName = "block level";
            }
            throw new TORBERAException(block.GetLocationText() + " error with '" + elementName + "' element, cannot determine flow name, is element outside of an fo:flow element?");
        }
        block.SetPropertyObject((short)182, flowName);
    }

    protected virtual void preEnd(LayoutContext context, Block block)
    {
    }

    public override void end(LayoutContext context)
    {
        preEnd(context, (Block)context.eay());
        Block block = (Block)context.eay();
        StaticContent staticContent = (StaticContent)context.cyu._1(typeof(StaticContent));
        if (staticContent == null)
        {
            if (!block.IsPlacedInFlow())
            {
                context.cyz._1(context, block);
            }
            else
            {
                context.cyp++;
                // The counter grows only for placed blocks outside static content, so the depth
                // check runs at counts 50, 150, 250 and so on.
                if (context.cyp % 100 == 50)
                {
                    FlowObject2 topBlock = block.GetParent();
                    // Climbs to the ancestor whose parent is a Flow; if none is found, topBlock
                    // ends null and nothing is passed.
                    while (topBlock != null)
                    {
                        if (topBlock.GetParent() is Flow)
                        {
                            break;
                        }
                        topBlock = topBlock.GetParent();
                    }
                    if (topBlock != null && topBlock is DepthEstimatedNode && topBlock is Block)
                    {
                        DepthEstimatedNode estimated = (DepthEstimatedNode)topBlock;
                        int depth = estimated.getEstimatedDepth();
                        // The threshold is in thousandths of a point: a setting of 500 gives
                        // 500000.
                        if (depth > UserAgent.EstimatedDepthBeforeRenderingPts * 1000)
                        {
                            ((Block)topBlock).SetSuppressBorderPadding(true);
                            context.cyz._1(context, (Block)topBlock);
                        }
                    }
                }
            }
        }
        // Like FoNodeHandler.end, context._2() runs for every block; eaz runs only for text
        // destinations, matching the extra context._1 call in start.
        context._2();
        if (block.isTextDestination())
        {
            context.eaz();
        }
    }
}
