/**
 * a reference to an indirect object: "n 0 R". The number is read when the reference is
 * written, so the target may be numbered late; an unnumbered target gets its number then.
 */
internal partial class ObjectReference : IndirectReference {
	private IPdfIndirectObject target;

	public ObjectReference(int number) : base(number) {
	}

	public ObjectReference(IPdfIndirectObject target) : base(0) {
		this.target = target;
	}

	public IPdfIndirectObject GetTarget() {
		return this.target;
	}

	public override void writeAsPDF(RenderContext rc) {
		if (this.target == null) {
			base.writeAsPDF(rc);
			return;
		}
		rc._1(this.target.GetOrAssignNumber(rc));
		rc._1(" 0 R");
	}
}

/**
 * a reference written as a dictionary value (Parent, First, Next...): same as ObjectReference.
 */
internal partial class StreamResource : ObjectReference {
	public StreamResource(int number) : base(number) {
	}

	public StreamResource(IPdfIndirectObject target) : base(target) {
	}
}
