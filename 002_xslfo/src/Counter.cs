/// <summary>
/// Holds a single mutable integer in its public Value field.
/// </summary>
internal class Counter
{
    public int Value;

    public Counter()
    {
        
    }
}
