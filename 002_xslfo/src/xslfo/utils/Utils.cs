namespace xslfo.utils
{
	/// <summary>
	/// The clipping rectangle handed from a block to the writer that draws its image.
	/// </summary>
	public class ClipRect
	{
	}
}

namespace xslfo.utils.helpers
{
	public static class ClassHelper
	{
		public static bool sameClass(object a, object b)
		{
			return a != null && b != null && a.GetType() == b.GetType();
		}
	}
}

namespace xslfo.utils.security
{
	/// <summary>
	/// The network credentials used for the URLs under one prefix.
	/// </summary>
	public class Credentials
	{
		public string userName;
		public string password;
		public string domain;
	}
}
