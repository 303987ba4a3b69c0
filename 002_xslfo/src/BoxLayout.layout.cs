partial class BoxLayout {
    /// <summary>
    /// Takes the layout options of the render context. A line destination reads none of them.
    /// </summary>
    public void Configure(object options) {
    }
}

partial class BoxPlacement {
    public void Place(Page page, BoxLayout fpl) {
        WriteDestination(page, fpl);
    }
}
