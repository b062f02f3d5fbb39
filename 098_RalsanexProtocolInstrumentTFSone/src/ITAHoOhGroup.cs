/*
 * Pairs one OhGroup injection object ID with its Hop control type, the same pair that
 * ITATu3OhGroup declares.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public interface ITAHoOhGroup : IBrowser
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
