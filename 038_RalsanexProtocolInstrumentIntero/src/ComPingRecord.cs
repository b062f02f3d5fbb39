using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// Coclass interface of PingRecord.
	/// </summary>
	[ComImport, Guid("3D3E8BFC-EFEB-572D-9566-F97DAC629EB2")]
	public interface ComPingRecord : IPingRecord
	{
	}
}
