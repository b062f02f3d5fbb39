using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// Coclass interface of RscRemoteDescriptor.
	/// </summary>
	[ComImport, Guid("97825565-4EC5-54FF-9A5E-0EAA3B3BD61C")]
	public interface ComRscRemoteDescriptor : IRscRemoteDescriptor
	{
	}
}
