/// <summary>
/// Returns a StackedBlockSequence for a block spanning all columns, and an OverflowAwareSequence
/// otherwise.
/// </summary>
class SequenceFactory {
	private SequenceFactory() {
	}
	public static BlockSequence Create(RenderContext rc, Block block) {
		if (block.IsSpanAll()) {
			return new StackedBlockSequence(rc);
		}
		return new OverflowAwareSequence(rc);
	}
}
