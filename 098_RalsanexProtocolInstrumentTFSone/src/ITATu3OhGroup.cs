/*
 * Exposes the Tu3 OhGroup injection ID and its control. It uses the same Hop control type as
 * ITAHoOhGroup rather than the Lop one.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public interface ITATu3OhGroup : IBrowser
    {
		IDbObjectID OhGroupInjectionID
		{
			get;
		}

		IDbHopOhGroupInjectionCtrl OhGroupInjectionOperation
		{
			get;
		}
    }
}
