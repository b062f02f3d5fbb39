using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// Coclass interface of TestTreeChildNodeAvailability.
	/// </summary>
	[ComImport, Guid("E2186A2D-FE52-5C2A-ABD1-FE4D990FB3B3")]
	public interface ComTestTreeChildNodeAvailability : ITestTreeChildNodeAvailability
	{
	}
}
