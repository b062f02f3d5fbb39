using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Clock
{
    // Declared nowhere; written from ClockSyncModelPublisher and its callers (052's scenario presentation publishers), as 123's IConnectorRxModelPublisher.
    public interface IClockSyncModelPublisher : IApplicationCoreModelPublisher, IModelPublisher, IInitializable, IActivable, IClockSyncModelPublisherConfiguration, IClockBoxModelProvider, IClockSyncPageModelProvider, IClockSyncReportModelProvider, IClockSyncStatusIndicatorModelProvider, IClockSyncZoomInModelProvider, IDbConnectorsGlobalizationModelProvider
    {
        // The members that several of the bases above declare, named once here for the publishers' callers (052).
        new Ralsanex.Protocol.Instrument.TFInterfaceTypes.IInterfaceCapabilities InterfaceCapabilities { set; }


    }
}
