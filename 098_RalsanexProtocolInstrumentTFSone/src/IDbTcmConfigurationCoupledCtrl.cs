/*
 * Setters for both IDbTcmConfigurationCoupled flags, so the controller writes Supported the same
 * way as TcmEnable.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbTcmConfigurationCoupledCtrl : IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members

        bool TcmEnable
        {set;}

        bool Supported
        {set;}

        #endregion
    }


}
