using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// Coclass interface of ThroughputData.
	/// </summary>
	[ComImport, Guid("8F2E1FBB-1807-5757-B817-343EAEA5AB26")]
	public interface ComThroughputData : IThroughputData
	{
	}
}
