/*
 * Gives frame count views both transmit and receive MAC statistics through one loader.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TrafficAnalyzer.Presentation
{
	using Ralsanex.Protocol.Design.Instrument;

	public interface ITrafficGenFrameCountInterfaceLoader : IInterfaceLoader<ProtocolInstrument>
	{
		IMacStatisticTx MacStatisticTxInstance { get; }
		IMacStatisticRx MacStatisticRxInstance { get; }
	}
}
