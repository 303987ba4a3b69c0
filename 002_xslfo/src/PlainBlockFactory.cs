	/// <summary>
	/// A block element handler whose makeBlock produces a new TableCaptionArea.
	/// </summary>
	class PlainBlockFactory : BlockElementHandler
	{
		override
		protected Block makeBlock()
		{
			return new TableCaptionArea();
		}
	}
