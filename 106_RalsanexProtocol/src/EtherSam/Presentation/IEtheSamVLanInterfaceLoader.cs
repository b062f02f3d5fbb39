/*
 * Interface loader for EtherSam VLan settings: MAC and traffic stream injections looked up per
 * stream identifier, plus a main traffic stream injection that takes no identifier.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public interface IEtheSamVLanInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
    {
        ITrafficStreamMacInjection TrafficStreamMacInjectionInstance(ETrafficStreamIdentifier streamNumber);

        ITrafficStreamInjection TrafficStreamInjectionInstance(ETrafficStreamIdentifier streamNumber);

        ITrafficStreamInjection TrafficStreamInjectionMainInstance{ get; }

    }
}
