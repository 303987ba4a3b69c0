/**
 * the short names ContentBlock uses on its Kids array.
 */
partial class ChildList {
	/** the number of kids **/
	public int _1() {
		return (int) getCount();
	}

	/** adds a kid **/
	public void _1(ObjectReference kid) {
		AddArrayEntry(kid);
	}
}
