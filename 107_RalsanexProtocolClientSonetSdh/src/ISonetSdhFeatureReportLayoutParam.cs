namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Application.ModelViewPresenter;
    using global::Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    /// <summary>
    /// Read-only inputs that pick the report layout; the mode is SDH, SONET or flexible.
    /// </summary>
    public interface ISonetSdhFeatureReportLayoutParam : ILayoutParameterProvider
    {
        /// <summary>
        /// application working mode SDH, SONET or FLEXIBLE 
        /// </summary>
        SonetSdhMode SonetSdhMode { get; }

        /// <summary>Low order type </summary>
        LoType LoType { get; }
        
        /// <summary>High order type</summary>
        HoType HoType { get; }
    }
}
