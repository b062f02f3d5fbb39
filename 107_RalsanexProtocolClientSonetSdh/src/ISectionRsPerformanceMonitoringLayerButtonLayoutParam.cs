namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Application.ModelViewPresenter;

    /// <summary>
    /// Layout parameter provider of Section/Rs performance monitoring layer button
    /// </summary>
    public interface ISectionRsPerformanceMonitoringLayerButtonLayoutParam : ISonetSdhPerformanceMonitoringLayoutParam, ILayoutParameterProvider
    {       
        /// <summary>Defines if its applicaiton is working in STM0 or STM1/EOp mode </summary>
        SonetSdhMode SonetSdhModeRx { get; }
    }
}
