using System;
using torbera.collections;
namespace xslfo.indexing
{
	/// <summary>
	/// This class has utility methods for index processing
	/// </summary>
	public class IndexHelper
	{
		private IndexHelper()
		{
		}

		/// <summary>
		/// Drops the IndexEntry instances whose page range is already fully covered by earlier entries,
		/// so that the same reference is not listed for the same pages twice.
		/// </summary>
		public static GenericList collapse(GenericList entries)
		{
			// Null or empty input comes back as the same instance.
			if (entries == null || entries.size() == 0)
				return entries;
			
			GenericMap foundPages = new GenericMap(); 
			GenericList retVal = new GenericList();

			// Entries are taken in list order, so earlier entries win. Example: 3–5 is kept, 4–5
			// is dropped, 5–6 is kept because page 6 is new.
			foreach (IndexEntry entry in entries)
			{
				// close open-ended
				if (entry.isOpenEnded()) entry.close();

				// The entries in the input are closed in place. An entry whose start is past its
				// end never clears overlap and is dropped.
				bool overlap = true;
				for (int j = entry._1(); j <= entry._2(); j++)
				{
					if (!foundPages.Contains(j))
					{
						overlap = false;
						break;
					}
				}
				if (!overlap)
				{
					for (int k = entry._1(); k <= entry._2(); k++)
					{
						foundPages.setObject(k, entry);
					}
					retVal.push_back(entry);
				}
			}
			return retVal;
		}
	}
}
