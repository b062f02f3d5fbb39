using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// Coclass interface of SoftwarePackage.
	/// </summary>
	[ComImport, Guid("FD3CEAFF-60EC-5D95-A912-6C01D12EB243")]
	public interface ComSoftwarePackage : ISoftwarePackage
	{
	}
}
