namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Client.Framework;

    /// <summary>Sonet Sdh related adpative content interface</summary>
    public interface ISonetSdhAdaptiveContent : IAdaptiveContent
    {        
        /// <summary>
        /// Read-only mode; layouts adapt when this value changes.
        /// </summary>
        SonetSdhMode SonetSdhMode { get; }
    }   
}
