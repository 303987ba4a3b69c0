/// <summary>
/// Collects the names of the unknown attributes met while the document is read.
/// </summary>
internal static class _26
{
	private static xslfo.collections.GenericMap unknownAttributes = new xslfo.collections.GenericMap();

	/// <summary>
	/// records an unknown attribute name, counting how often it was met
	/// </summary>
	public static void _1(string attributeName)
	{
		if (attributeName == null)
		{
			return;
		}
		lock (unknownAttributes)
		{
			object count = unknownAttributes[attributeName];
			unknownAttributes[attributeName] = count == null ? 1 : (int)count + 1;
		}
	}
}
