using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Opm.LiveMeasurements;
using Ralsanex.Opm.Measurements;
using Ralsanex.Ppm.Devices;
using Ralsanex.Ppm.Devices.Communication;
using Ralsanex.Ppm.Serialization;

namespace Ralsanex.Ppm.LiveMeasurements.Services
{
    /// <summary>
    /// A CommunicationException publishes CommunicationFailed instead of throwing.
    /// </summary>
    internal class SafePpmLiveMeasurementService : PpmLiveMeasurementService
    {
        public SafePpmLiveMeasurementService(IPpmSession session, ICommunicationAdapter adapter, IMessageHub hub, IPpmBinarySerializer serializer)
            : base(session, adapter, hub, serializer)
        {
        }

        public override async Task StartLiveMeasurementNotify()
        {
            await ExecuteAndHandleException(async () => await base.StartLiveMeasurementNotify());
        }

        public override async Task StopLiveMeasurementNotify()
        {
            await ExecuteAndHandleException(async () => await base.StopLiveMeasurementNotify());
        }

        public override async Task SetMeasurementType(MeasurementType type)
        {
            await ExecuteAndHandleException(async () => await base.SetMeasurementType(type));
        }

        public override async Task SetUpstreamStatus(UpstreamStatus status)
        {
            await ExecuteAndHandleException(async () => await base.SetUpstreamStatus(status));
        }

        public override async Task SetVflStatus(VflStatus status)
        {
            await ExecuteAndHandleException(async () => await base.SetVflStatus(status));
        }
    }
}
