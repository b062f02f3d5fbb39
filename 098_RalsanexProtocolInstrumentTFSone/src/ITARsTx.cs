/*
 * Rs transmit browser, shaped like ITAMsTx. It has a single injection ID and control, overhead
 * injection as a list of IDs and a list of controls, and one group injection alongside a group
 * statistic ID.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public interface ITARsTx : IBrowser
	{
		IDbObjectID RsInjectionID
		{
			get;
		}

		IList<IDbObjectID> RsOhInjectionID
		{
			get;
		}

		IDbObjectID OhGroupInjectionID
		{
			get;
		}

		IDbObjectID RsOhGroupStatisticTxID
		{
			get;
		}

		IDbRsInjectionCtrl RsInjectionOperation
		{
			get;
		}

		IList<IDbRsOhInjectionCtrl> RsOhInjectionOperation
		{
			get;
		}

		IDbOhGroupInjectionCtrl OhGroupInjectionOperation
		{
			get;
		}
	}
}
