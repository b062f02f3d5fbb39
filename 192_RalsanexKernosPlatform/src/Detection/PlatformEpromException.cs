/*
 * Declares a serializable exception that adds nothing to Exception and passes the message and
 * inner exception straight to the base constructors.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Kernos.Platform.Detection
{

[Serializable()]
public class PlatformEpromException : Exception
{
	public PlatformEpromException() : base() { }
	public PlatformEpromException(string message) : base(message) { }
	public PlatformEpromException(string message, Exception innerException) : base(message, innerException) { }
	/// <summary>
	/// This is the deserialization constructor, and the base class restores the message and inner
	/// exception from the stored data.
	/// </summary>
	protected PlatformEpromException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	
}
}
