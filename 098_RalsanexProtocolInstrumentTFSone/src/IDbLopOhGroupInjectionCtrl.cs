using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Operations on the whole low-order path overhead group.
    /// </summary>
    public interface IDbLopOhGroupInjectionCtrl : IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members

        void ResetAllOhByteValuesToDefault();

        #endregion
    }


}
