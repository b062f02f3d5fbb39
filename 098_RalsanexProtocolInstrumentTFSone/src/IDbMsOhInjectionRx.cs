/*
 * Receive-side Ms overhead setting that holds only the ApsSwitchingMode selection, as an
 * IDbDataValidList.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbMsOhInjectionRx : IDbObject
    {
        #region Instance Members

        IDbDataValidList<ApsSwitchingMode> ApsSwitchingMode
        {get;}

        #endregion
    }


}
