/*
 * Extends the instrument interface loader with read-only access to five Wis objects: receive and
 * overhead receive statistics, overhead injection, injection, and injection receive.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Wis.Presentation
{
	using Ralsanex.Protocol.Design.Instrument;

	public interface IWisInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
	{
        IWisStatisticRx WisStatisticRxInstance { get; }
        IWisOhInjection WisOhInjectionInstance { get; }
        IWisInjection WisInjectionInstance { get; }
        IWisOhStatisticRx WisOhStatisticRxInstance { get; }
        IWisInjectionRx WisInjectionRxInstance { get; }

    }
}
