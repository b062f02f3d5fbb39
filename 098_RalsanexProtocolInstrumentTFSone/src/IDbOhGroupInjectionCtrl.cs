/*
 * Two group commands without parameters, named for resetting all intrusive statuses and all
 * overhead byte values at once.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbOhGroupInjectionCtrl : IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members


        void ResetAllByteIntrusiveStatus();

        void ResetAllOhByteValuesToDefault();

        #endregion
    }

}
