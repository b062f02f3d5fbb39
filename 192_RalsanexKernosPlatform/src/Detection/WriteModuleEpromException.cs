/*
 * Declares a serializable exception that carries only what Exception already holds, and each
 * constructor delegates directly to the matching base one.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Kernos.Platform.Detection
{

[Serializable()]
public class WriteModuleEpromException : Exception
{
	public WriteModuleEpromException() : base() { }
	public WriteModuleEpromException(string message) : base(message) { }
	public WriteModuleEpromException(string message, Exception innerException) : base(message, innerException) { }
	/// <summary>
	/// This rebuilds the exception from SerializationInfo, and the base class reads back the
	/// message and inner exception.
	/// </summary>
	protected WriteModuleEpromException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	
}
}
