using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Flags of the whole high-order path overhead group.
    /// </summary>
    public interface IDbHopOhGroupInjection : IDbObject
    {
        #region Instance Members

        IDbData<bool> GlobalHopOhIntrusiveStatus
        {get;}

        IDbData<bool> AreAllOverheadBytesAtTheirDefaultValue
        {get;}

        #endregion
    }


}
