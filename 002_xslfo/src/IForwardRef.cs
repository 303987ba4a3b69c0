/// <summary>
/// Empty marker interface with no members, implemented by forward-reference renderables.
/// </summary>
internal interface IForwardRef {
}
