/*
 * Declares a serializable exception with no fields of its own, and each constructor forwards its
 * message and cause unchanged to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Kernos.Platform.Detection
{

[Serializable()]
public class ReadModuleEpromException : Exception
{
	public ReadModuleEpromException() : base() { }
	public ReadModuleEpromException(string message) : base(message) { }
	public ReadModuleEpromException(string message, Exception innerException) : base(message, innerException) { }
	/// <summary>
	/// The runtime calls this when deserializing, and the base class rebuilds all stored state.
	/// </summary>
	protected ReadModuleEpromException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	
}
}
