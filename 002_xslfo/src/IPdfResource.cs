using xslfo.collections;

/// <summary>
/// Marks objects that can be held as PDF resources.
/// </summary>
internal partial interface IPdfResource {
 }
