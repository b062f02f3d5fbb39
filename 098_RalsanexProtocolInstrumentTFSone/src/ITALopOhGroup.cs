/*
 * Exposes an OhGroup injection ID with its control. It differs from the Ho and Tu3 OhGroup
 * browsers only in using the Lop control type.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface ITALopOhGroup : IBrowser
    {
        IDbObjectID OhGroupInjectionID
        {
            get;
        }

        IDbLopOhGroupInjectionCtrl OhGroupInjectionOperation
		{
			get;
		}
    }
}
