	/// <summary>
	/// Six public int fields with no behaviour; the constructor leaves all at zero.
	/// </summary>
	class MetricBox
	{
		public int Value1;
		public int Value2;
		public int Value3;
		public int Value4;
		public int Value5;
		public int Value6;
		
		public MetricBox()
		{
		}
	}
