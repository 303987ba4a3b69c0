/// <summary>
/// Image source prefixes.
/// </summary>
internal static partial class _664
{
	/// <summary>
	/// The prefix of an image source naming a resource embedded in the assembly, e.g.
	/// "resource:Company.Images.logo.png". The original value is not known; this one was chosen.
	/// </summary>
	public static readonly string bfp = "resource:";
}
