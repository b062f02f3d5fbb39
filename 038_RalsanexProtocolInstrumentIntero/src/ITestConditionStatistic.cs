using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// The condition of the running test. Written from its callers (065).
	/// </summary>
	[ComImport, Guid("5D1BEB78-5FBC-51D0-B3A4-358A3D67B7AA"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface ITestConditionStatistic : IBaseObject
	{
		[DispId(7)]
		ETestCondition TestCondition
		{
			[DispId(7)]
			get;
		}
	}
}
