/*
 * Carries the mode, the order types, the rate and the positions that drive layout changes. Every
 * member is read-write, unlike ISonetSdhAdaptiveContent, which only reads the mode.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Client.Framework;
    using global::Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    /// <summary>Sonet Sdh and Lop type change adpative content interface</summary>
    public interface ISonetSdhAndLopTypeChangeAdaptiveContent : IAdaptiveContent
    {        
        SonetSdhMode SonetSdhMode { get; set; }
        LoType LoType { get; set; }
        HoType HoType { get; set; }
        RateType RateType { get; set; }
        ITFSonetSdhHoPositionContainer HoPosition { get; set; }
        ITFSonetSdhLoPositionContainer LoPosition { get; set; }
    }   
}
