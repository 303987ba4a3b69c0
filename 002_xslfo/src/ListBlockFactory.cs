	/// <summary>
	/// Creates TableCaptionContent blocks and hands each to its nearest TableCaptionArea ancestor
	/// via SetCaption; returns false when no ancestor is one.
	/// </summary>
	class ListBlockFactory : BlockElementHandler
	{
		override
		protected Block makeBlock()
		{
			return new TableCaptionContent();
		}

		override
		public bool attachChildObjectToParent(LayoutContext context, Block block)
		{
			for (FlowObject2 b = block.GetParent(); b != null; b = b.GetParent())
			{
				if (b is TableCaptionArea)
				{
					((TableCaptionArea)b).SetCaption((TableCaptionContent)block);
					return true;
				}
			}
			return false;
		}
	}
