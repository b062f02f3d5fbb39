using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// Coclass interface of TestTreeNodeDataPath.
	/// </summary>
	[ComImport, Guid("72A11181-6264-5D20-94FD-589C984D77F7")]
	public interface ComTestTreeNodeDataPath : ITestTreeNodeDataPath
	{
	}
}
