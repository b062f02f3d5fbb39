using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// Coclass interface of LogRecord.
	/// </summary>
	[ComImport, Guid("11A2F035-AC46-54E7-8311-1159B516CBE5")]
	public interface ComLogRecord : ILogRecord
	{
	}
}
