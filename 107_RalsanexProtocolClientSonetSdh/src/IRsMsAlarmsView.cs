/*
 * Alarm view for the regenerator and multiplexer layers: five alarm items and a write-only mode
 * setter.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Application.FrameworkTypes;

    /// <summary>
    /// Contains RS / MS alarms detailed list
    /// </summary>
    public interface IRsMsAlarmsView : IApplicationViewContent
    {
        /// <summary>
        /// The S and L suffixes follow the section and line naming of the alarm items.
        /// </summary>
        IAlarmErrorAppendageViewItem LofSAlarmViewItem { get; }
        
        IAlarmErrorAppendageViewItem SefAlarmViewItem { get; }
        
        IAlarmErrorAppendageViewItem TimSAlarmViewItem { get; }
        
        IAlarmErrorAppendageViewItem AisLAlarmViewItem { get; }
        
        IAlarmErrorAppendageViewItem RdiLAlarmViewItem { get; }
        
        /// <summary>
        /// Write-only, so the mode flows only from the presenter to the view.
        /// </summary>
        SonetSdhMode SonetSdhMode { set; }
    }
}
