using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// Coclass interface of Device.
	/// </summary>
	[ComImport, Guid("C4DF3F53-066F-5F7D-97D2-B685C23A3608")]
	public interface ComDevice : IDevice
	{
	}
}
