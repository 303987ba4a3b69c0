namespace xslfo.collections
{
	/// <summary>
	/// The map its callers know under xslfo.collections: torbera's GenericMap.
	/// </summary>
	public class GenericMap : torbera.collections.GenericMap
	{
		public GenericMap()
		{
		}

		public GenericMap(GenericMap other)
			: base(other)
		{
		}
	}
}
