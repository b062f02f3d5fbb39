/*
 * Error view for the regenerator and multiplexer layers: four error items and a write-only network
 * mode.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Application.FrameworkTypes;

    /// <summary>
    /// Contains RS / MS errors detailed list
    /// </summary>
    public interface IRsMsErrorsView : IApplicationViewContent
    {
        /// <summary>
        /// B1 and B2 are named by byte; the other two carry a layer suffix.
        /// </summary>
        IAlarmErrorAppendageViewItem FasSErrorViewItem { get; }
        
        IAlarmErrorAppendageViewItem B1ErrorViewItem { get; }
        
        IAlarmErrorAppendageViewItem B2ErrorViewItem { get; }
        
        IAlarmErrorAppendageViewItem ReiLErrorViewItem { get; }
        
        SonetSdhMode SonetSdhMode { set; }
    }
}
