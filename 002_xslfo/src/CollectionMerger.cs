/*
 * Static helpers that pour one collection into another: list items are appended in source order,
 * and map entries are written by key, replacing any target value under that key.
 */
using System.Collections;

using xslfo.collections;

internal class CollectionMerger
{
	private CollectionMerger()
	{
	}

	public static void appendAll(ObjectList target, ObjectList source)
	{
		foreach (object item in source) {
			target.Add(item);
		}
	}

	public static void copyEntries(GenericMap target, GenericMap source)
	{
		foreach (DictionaryEntry entry in source) {
			target[entry.Key] = entry.Value;
		}
	}
}
