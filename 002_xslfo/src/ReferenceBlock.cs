/*
 * A LineBlock that is a reference area and not a text destination, enabling LineBlock's
 * IReferenceArea branches.
 */
using torbera;
using torbera.exceptions;
using torbera.io;
using xslfo;
internal class ReferenceBlock : LineBlock, IReferenceArea {
	public override bool isReferenceArea() {
		return true;
	}
	public override bool isTextDestination() {
		return false;
	}
	public ReferenceBlock() {
	}
}
