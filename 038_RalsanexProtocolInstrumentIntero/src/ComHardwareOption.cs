using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// Coclass interface of HardwareOption.
	/// </summary>
	[ComImport, Guid("4EAD21CD-2427-59A7-9928-0DBDF5A8335F")]
	public interface ComHardwareOption : IHardwareOption
	{
	}
}
