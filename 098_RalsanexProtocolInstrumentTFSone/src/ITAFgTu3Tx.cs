/*
 * Declares the same seven members with the same types as ITAFgHoTx, using the BasePath control
 * types rather than the Lp ones that ITAFgLoTx uses. The two interfaces are not related by
 * inheritance.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	/// <summary>
	/// Description of ITAFgTu3Tx.
	/// </summary>
	public interface ITAFgTu3Tx : IBrowser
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
