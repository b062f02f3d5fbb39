using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// Coclass interface of TraceRouteRecord.
	/// </summary>
	[ComImport, Guid("B22FB18F-40E5-5285-8FA5-29A9064609E6")]
	public interface ComTraceRouteRecord : ITraceRouteRecord
	{
	}
}
