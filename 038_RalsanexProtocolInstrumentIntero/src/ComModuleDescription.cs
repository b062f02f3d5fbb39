using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// Coclass interface of ModuleDescription.
	/// </summary>
	[ComImport, Guid("26A4C402-84CE-575D-A32F-D7CA5CF41722")]
	public interface ComModuleDescription : IModuleDescription
	{
	}
}
