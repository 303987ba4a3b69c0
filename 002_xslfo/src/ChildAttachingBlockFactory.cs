	/// <summary>
	/// Creates ListItem blocks and adds each to its nearest ListBlock ancestor, walking parents
	/// upward; returns false when no ancestor is a ListBlock.
	/// </summary>
	class ChildAttachingBlockFactory : BlockElementHandler
	{
		override
		protected Block makeBlock()
		{
			return new ListItem();
		}

		override
		public bool attachChildObjectToParent(LayoutContext context, Block block)
		{
			for (FlowObject2 b = block.GetParent(); b != null; b = b.GetParent())
			{
				if (b is ListBlock)
				{
					((ListBlock)b).AddChild((ListItem)block);
					return true;
				}
			}
			return false;
		}
	}
