namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Application.FrameworkTypes;

    /// <summary>
    /// Contains RS / MS alarms and errors (detailed or simple list)
    /// </summary>
    public interface IRsMsAlarmsErrorsView : IApplicationViewContent
    {
        /// <summary>
        /// Child views, each handed to its own condensed or detailed presenter by the factories.
        /// </summary>
        IRsMsAlarmsView RsMsAlarmsView { get; }
        IRsMsErrorsView RsMsErrorsView { get; }

        /// <summary>
        /// Write-only; pass the mode on to both child views.
        /// </summary>
        SonetSdhMode SonetSdhMode { set; }
    }
}
