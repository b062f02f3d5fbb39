using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// Coclass interface of RFC2544LatencyResult.
	/// </summary>
	[ComImport, Guid("7CED59E8-49AA-5C5B-AE5D-54EAC3BF46D6")]
	public interface ComRFC2544LatencyResult : IRFC2544LatencyResult
	{
	}
}
