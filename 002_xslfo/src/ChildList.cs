	class ChildList : IPdfEntry
	{
		public void AddDictionaryEntry(StreamResource bodyF)
		{
			entries.Add(bodyF);
		}
		public void AddArrayEntry(ObjectReference bodyF)
		{
			entries.Add(bodyF);
		}
		public long getCount()
		{
			return entries.Count;
		}
		override
		public void writeAsPDF(RenderContext rc)
		{
			rc._9();
			for (int i = 0; i < entries.Count; i++) // i++ for each array element
			{
				if (i > 0)
				{
					rc._2();
				}
				object o = entries[i];
				IPdfElement fr = (IPdfElement) o;
				
				fr.writeAsPDF(rc);
				if (i != 0 && i%12==0)
				{
					rc._3();
				}
			}
			rc._10();
		}
		private ObjectList entries = new ObjectList();

	// the short names ContentBlock uses on its Kids array.
	/** the number of kids **/
	public int _1() {
		return (int) getCount();
	}

	/** adds a kid **/
	public void _1(ObjectReference kid) {
		AddArrayEntry(kid);
	}
	}
