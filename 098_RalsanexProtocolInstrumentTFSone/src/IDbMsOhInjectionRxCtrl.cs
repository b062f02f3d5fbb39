/*
 * Setter counterpart of IDbMsOhInjectionRx for its one ApsSwitchingMode value, with the controller
 * and processor bases.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbMsOhInjectionRxCtrl : IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members

        ApsSwitchingMode ApsSwitchingMode
        {set;}

        #endregion
    }


}
