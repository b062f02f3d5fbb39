/*
 * Setup as read by other objects: rate, mapping, Ho and Lo types and their position containers.
 * Only Mapping is a valid-list selection; the rest are plain IDbData values.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes.Serializer;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbSonetSdhSetup : IDbObject
    {
        #region Instance Members

        IDbData<RateType> Rate
        {get;}

        IDbDataValidList<SonetSdhMapping> Mapping
        {get;}

        IDbData<HoType> Ho
        {get;}

        IDbData<LoType> Lo
        {get;}

        IDbData<ITFSonetSdhHoPositionContainer> HoPosition
        {get;}

        IDbData<ITFSonetSdhLoPositionContainer> LoPosition
        {get;}

        #endregion
    }


}
