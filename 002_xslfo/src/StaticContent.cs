/*
 * Holds the blocks of one named fo:static-content and rebuilds them for a region.
 * LayoutStaticContent clears the children, begins the named static content in the layout context,
 * sets this object's parent to the current object and pushes itself. It then hands each node read
 * to the content builder. At a closing static-content element the children go to the region. Build
 * errors are logged, not thrown.
 */
using System;
using System.Diagnostics;
using System.Xml;
using torbera.logging;

internal class StaticContent : FlowBase, ContainerNode, IFlowOwner
{
	private string staticName;
	private ObjectList children = new ObjectList();

	public void SetValueSet(SourcePosition position)
	{
		sourcePosition = position;
	}

	public void SetStaticName(string name)
	{
		staticName = name;
	}

	public void @add(Block child)
	{
		children.Add(child);
	}

	public string GetStaticName()
	{
		return staticName;
	}

	public ObjectList GetChildren()
	{
		return children;
	}

	public bool HasStaticName()
	{
		return staticName != null;
	}

	public Block getLastChild()
	{
		if (children != null && children.Count > 0)
		{
			return (Block)children.Last();
		}
		return null;
	}

	public Block getFirstChild()
	{
		if (children != null && children.Count > 0)
		{
			return (Block)children.First();
		}
		return null;
	}

	public override void dumpPosition()
	{
		Trace.IndentLevel++;
		foreach (Block child in children)
		{
			child.dumpPosition();
		}
		Trace.IndentLevel--;
	}

	public new bool GetPageAncestor()
	{
		// True when there are no children.
		return children == null || children.Count == 0;
	}

	public void LayoutStaticContent(RegionArea region, LayoutContext context)
	{
		if (region == null || context == null)
		{
			return;
		}
		// Blocks from an earlier layout are dropped before rebuilding.
		GetChildren().Clear();
		string name = GetStaticName();
		ContentBuilder builder = context.ContentBuilder;
		if (name != null && builder != null)
		{
			bool started = false;
			try
			{
				try
				{
					context.BeginStaticContent(name);
					started = true;
					FlowObject2 current = context.GetCurrentObject();
					setParent(current);
					context.Push(this);
					// ReplayNode makes one pass reuse the reader's current node without reading;
					// it is cleared before that node is handled.
					while (context.ReplayNode || context.Reader.Read())
					{
						if (context.ReplayNode)
						{
							context.ReplayNode = false;
						}
						XmlNodeType nodeType = context.Reader.NodeType;
						// Whitespace, comments, the XML declaration and the opening static-content
						// element are skipped.
						if (nodeType == XmlNodeType.Whitespace || nodeType == XmlNodeType.Comment || nodeType == XmlNodeType.XmlDeclaration)
						{
							continue;
						}
						if (nodeType == XmlNodeType.Element && "static-content".Equals(context.Reader.LocalName))
						{
							continue;
						}
						if (nodeType == XmlNodeType.EndElement && "static-content".Equals(context.Reader.LocalName))
						{
							region.AddBlocks(GetChildren());
						}
						else
						{
							builder.Build(context, (ContentNode)context.CurrentNode);
						}
					}
				}
				catch (Exception ex)
				{
					Logger.getLogger().warning("Exception creating static content from fo:static-content at " + GetLocationText()).warning(ex.Message);
				}
			}
			finally
			{
				// EndStaticContent runs only if BeginStaticContent succeeded. The type check keeps
				// an exception thrown before Push from popping the caller's object.
				if (started)
				{
					context.EndStaticContent();
				}
				if (context.GetCurrentObject() is StaticContent)
				{
					context.Pop();
				}
			}
		}
	}
}
