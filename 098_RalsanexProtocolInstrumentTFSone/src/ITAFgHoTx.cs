/*
 * Transmit-side browser that exposes database object IDs together with the controls for those
 * objects. The pointer-adjustment statistic ID is the only ID here without a matching operation
 * property.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	/// <summary>
	/// Description of ITAFgHoTx.
	/// </summary>
	public interface ITAFgHoTx : IBrowser
	{
		IDbObjectID InjectionID
		{
			get;
		}

		IDbObjectID OhInjectionID
		{
			get;
		}

		IDbObjectID PtrAdjInjectionID
		{
			get;
		}

		IDbObjectID PtrAdjStatisticID
		{
			get;
		}

		IDbBasePathInjectionCtrl InjectionOperation
		{
			get;
		}

		IDbBasePathOhInjectionCtrl OhInjectionOperation
		{
			get;
		}

		IDbPtrInjectionCtrl PtrAdjInjectionOperation
		{
			get;
		}
	}
}
