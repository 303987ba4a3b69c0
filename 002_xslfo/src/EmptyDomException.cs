/*
 * Declares a serializable DomException subtype whose public constructor passes an empty message
 * and null to the base.
 */
using System;
using System.Runtime.Serialization;

[Serializable]
class EmptyDomException : SharpVectors.Dom.DomException
{
	public EmptyDomException() : base("", null) { }

	protected EmptyDomException(SerializationInfo info, StreamingContext context)
        : base(info, context) {
    }
}
