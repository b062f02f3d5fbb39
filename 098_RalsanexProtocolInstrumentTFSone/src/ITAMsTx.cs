/*
 * Ms transmit browser. Overhead injection is exposed as a list of IDs and a separate list of
 * controls, while group injection and the transmit-side group statistic each have a single ID.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public interface ITAMsTx : IBrowser
	{
		IDbObjectID MsInjectionID
		{
			get;
		}

		IList<IDbObjectID> MsOhInjectionID
		{
			get;
		}

		IDbObjectID MsOhGroupInjectionID
		{
			get;
		}

		IDbObjectID MsOhGroupStatisticTxID
		{
			get;
		}

		IDbMsInjectionCtrl MsInjectionOperation
		{
			get;
		}

		/// <summary>
		/// Nothing in the interface ties this list's order or length to MsOhInjectionID.
		/// </summary>
		IList<IDbMsOhInjectionCtrl> MsOhInjectionOperation
		{
			get;
		}

		IDbOhGroupInjectionCtrl MsOhGroupInjectionOperation
		{
			get;
		}

	}
}
