/*
 * A TextNode subclass that adds nothing but an empty constructor.
 */
using torbera;
using xslfo;
internal class EmptyInline : TextNode {
	public EmptyInline() {
	}
}
