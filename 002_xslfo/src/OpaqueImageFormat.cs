/// <summary>
/// An ImageFormat whose isSupported check returns true unconditionally.
/// </summary>
internal class OpaqueImageFormat : ImageFormat
{
    public bool isSupported()
    {
        return true;
    }
}
