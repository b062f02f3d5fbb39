using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.Clock
{
    // Declared nowhere; written from ClockSyncFeatureReportLayoutOrganizer and its callers (052's scenario report layout organizers).
    public interface IClockSyncFeatureReportLayoutOrganizer : IApplicationCoreReportLayoutOrganizer
    {

    }
}
