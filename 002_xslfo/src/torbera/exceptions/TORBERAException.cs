using System;

namespace torbera.exceptions
{
	public class TORBERAException : Exception
	{
		public TORBERAException(string message)
			: base(message)
		{
		}

		public TORBERAException(Exception inner)
			: base(inner.Message, inner)
		{
		}
	}

	/// <summary>
	/// A PNG file that can't be read; the message names the file.
	/// </summary>
	public class PNGFormatException : TORBERAException
	{
		public PNGFormatException(string fileName, string message)
			: base(fileName + ": " + message)
		{
		}
	}

	public class EvaluationExpiredException : TORBERAException
	{
		public EvaluationExpiredException()
			: base("The evaluation period has expired")
		{
		}
	}

	/// <summary>
	/// A property read through a getter its type doesn't support.
	/// </summary>
	public class BadPropertyAccessException : TORBERAException
	{
		public BadPropertyAccessException(Type propertyType)
			: base("Invalid access to a property of type " + propertyType.Name)
		{
		}
	}
}
