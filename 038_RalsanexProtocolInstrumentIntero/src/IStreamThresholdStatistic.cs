using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// The threshold verdicts of a stream; its members are those of IBaseThresholdStatistic. Written from its callers (065).
	/// </summary>
	[ComImport, Guid("B2022C3D-E91C-56E4-9743-67712188C085"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IStreamThresholdStatistic : IBaseThresholdStatistic
	{
	}
}
