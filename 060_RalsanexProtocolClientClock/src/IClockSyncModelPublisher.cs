using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Clock
{
    // Declared nowhere; written from ClockSyncModelPublisher and its callers (052's scenario presentation publishers), as 123's IConnectorRxModelPublisher.
    public interface IClockSyncModelPublisher : IApplicationCoreModelPublisher, IModelPublisher, IInitializable, IActivable, IClockSyncModelPublisherConfiguration, IClockBoxModelProvider, IClockSyncPageModelProvider, IClockSyncReportModelProvider, IClockSyncStatusIndicatorModelProvider, IClockSyncZoomInModelProvider, IDbConnectorsGlobalizationModelProvider
    {

    }
}
