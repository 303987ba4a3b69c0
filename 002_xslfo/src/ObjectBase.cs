/// <summary>
/// Empty abstract base type with no members of its own.
/// </summary>
internal abstract class ObjectBase
{
}
