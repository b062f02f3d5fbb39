/*
 * Read side of the Tcm coupled configuration: a TcmEnable flag and a Supported flag.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbTcmConfigurationCoupled : IDbObject
    {
        #region Instance Members

        IDbData<bool> TcmEnable
        {get;}

        IDbData<bool> Supported
        {get;}

        #endregion
    }


}
