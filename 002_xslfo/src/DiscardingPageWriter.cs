/**
 * Writer that outputs nothing to PDF.
 */
class DiscardingPageWriter : InlineAreaWriter {
    /// <summary>
    /// Pages and objects passed here produce no output at all.
    /// </summary>
    public override void write(Page page, object obj) {
        // do nothing
    }
}
