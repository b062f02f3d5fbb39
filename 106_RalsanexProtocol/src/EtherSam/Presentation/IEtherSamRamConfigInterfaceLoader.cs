/*
 * Gives the EtherSam ramp configuration view one shared all-services object and a per-service
 * object selected by SatServiceIdentifier, as a ProtocolInstrument interface loader.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public interface IEtherSamRamConfigInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        ISatAllServicesAllPortsConfiguration SatAllServicesAllPortsConfigurationInstance { get; }

        ISatPerServiceAllPortsConfiguration SatPerServiceAllPortsConfigurationInstance(SatServiceIdentifier serviceNumber);
    }
}
