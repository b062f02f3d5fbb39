using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Flag of the whole low-order path overhead group.
    /// </summary>
    public interface IDbLopOhGroupInjection : IDbObject
    {
        #region Instance Members

        IDbData<bool> AreAllOverheadBytesAtTheirDefaultValue
        {get;}

        #endregion
    }


}
