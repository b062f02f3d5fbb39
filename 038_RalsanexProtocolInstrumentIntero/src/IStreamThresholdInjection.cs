using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// The thresholds of a stream; its members are those of IBaseThresholdInjection. Written from its callers (065).
	/// </summary>
	[ComImport, Guid("E7F76B78-126C-5350-83AB-BA15F934C0ED"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IStreamThresholdInjection : IBaseThresholdInjection
	{
	}
}
