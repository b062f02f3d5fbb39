using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Operations on the whole high-order path overhead group.
    /// </summary>
    public interface IDbHopOhGroupInjectionCtrl : IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members

        void ResetAllByteIntrusiveStatus();

        void ResetAllOhByteValuesToDefault();

        #endregion
    }


}
