/// <summary>
/// Abstract base with only an empty protected constructor and no members.
/// </summary>
abstract class AbstractBase
{

    protected AbstractBase()
    {
    }

}
