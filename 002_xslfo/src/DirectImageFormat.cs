/// <summary>
/// An ImageFormat whose isSupported check returns true unconditionally.
/// </summary>
class DirectImageFormat : ImageFormat
{
    public bool isSupported()
    {
        return true;
    }
}
