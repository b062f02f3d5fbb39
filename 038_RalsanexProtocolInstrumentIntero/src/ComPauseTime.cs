using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// Coclass interface of PauseTime.
	/// </summary>
	[ComImport, Guid("A1E8FEDF-4320-5CB3-AC56-659A10DF11A1")]
	public interface ComPauseTime : IPauseTime
	{
	}
}
