/// <summary>
/// Composite block for caption content, named "table-caption" in error messages.
/// </summary>
class TableCaptionContent : CompositeBlock {
    public override string getBlockDescriptionForErrorMessages() {
        return "table-caption";
    }
}
