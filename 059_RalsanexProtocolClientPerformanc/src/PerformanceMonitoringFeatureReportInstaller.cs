using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
    /// <summary>
    /// Installs the performance monitoring (EPMS) feature in a unit's report presentation. The feature has no model
    /// publisher or layout organizer of its own: the base installer registers this assembly's presenters and typed
    /// factories (IEpmsPresenterFactory), through which the pattern and DSn/PDH performance monitoring pages build their
    /// EPMS panels from the model providers their publishers hand in.
    /// </summary>
    // Declared nowhere; written from the telecom scenario descriptors (052) that list it beside the other features'
    // installers, and from those installers (ClockSyncFeatureReportInstaller).
    [CoverageExclude]
    public sealed class PerformanceMonitoringFeatureReportInstaller : ApplicationCoreFeaturePresentationInstaller
    {
        internal const string Name = "PerformanceMonitoring";

        protected override string OnGetFeatureName()
        {
            return Name;
        }
    }
}
