using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// Coclass interface of SoftwareOption.
	/// </summary>
	[ComImport, Guid("F828F6A3-7BFD-5693-A11E-C30488BEFFC9")]
	public interface ComSoftwareOption : ISoftwareOption
	{
	}
}
