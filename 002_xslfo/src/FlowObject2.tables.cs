/// <summary>
/// The post-layout display-align step of the table and list areas.
/// </summary>
internal partial class FlowObject2
{
    /// <summary>
    /// display-align moves the content of a reference area only (a cell, a block-container, a
    /// region), and those align their own content after they have grown to their final size
    /// (a row stretches its cells before they align). The table, row group, row and list areas
    /// that call this are not reference areas, so their content stays where it is.
    /// </summary>
    public void dia()
    {
    }

    public void ResolveAlignment()
    {
        dia();
    }

    public void ApplyDisplayAlign()
    {
        dia();
    }
}
