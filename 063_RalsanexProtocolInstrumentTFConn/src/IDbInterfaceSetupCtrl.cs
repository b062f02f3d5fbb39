/*
 * Write-only setter for the interface selection shown in IDbInterfaceSetup.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbInterfaceSetupCtrl : IDbObjectController
    {
        InterfaceType InterfaceSelection { set; }
    }
}
