/*
 * Has the same ID and control layout as ITAFgHoTx. The difference is that its injection and
 * overhead-injection controls use the Lp control types instead of the BasePath ones.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public interface ITAFgLoTx : IBrowser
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
		
		IDbLpInjectionCtrl InjectionOperation
		{
			get;
		}

		IDbLpOhInjectionCtrl OhInjectionOperation
		{
			get;
		}

		IDbPtrInjectionCtrl PtrAdjInjectionOperation
		{
			get;
		}
}
}
