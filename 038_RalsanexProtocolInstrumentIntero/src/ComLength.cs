using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// Coclass interface of Length.
	/// </summary>
	[ComImport, Guid("A7DF02BE-3F23-5089-9CDB-76ABA809AE10")]
	public interface ComLength : ILength
	{
	}
}
