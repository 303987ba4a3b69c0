/*
 * An exception type for DOM errors that carries a message and an inner exception and can be
 * serialized.
 */
using System;
using System.Runtime.Serialization;

namespace SharpVectors.Dom
{
	[Serializable]
	public class DomException : Exception
	{
		public DomException(string message, Exception inner)
			: base(message, inner)
		{
		}

		protected DomException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
