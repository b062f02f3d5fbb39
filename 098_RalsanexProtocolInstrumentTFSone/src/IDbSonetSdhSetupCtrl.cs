/*
 * Writes only Mapping, HoPosition and LoPosition, so Rate, Ho and Lo from IDbSonetSdhSetup have no
 * setter here. The positions take concrete containers.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes.Serializer;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbSonetSdhSetupCtrl : IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members

        SonetSdhMapping Mapping
        {set;}

        TFSonetSdhHoPositionContainer HoPosition
        {set;}

        TFSonetSdhLoPositionContainer LoPosition
        {set;}

        #endregion
    }


}
