/*
 * Extends the instrument interface loader with receive MAC statistics for port 1 and a bandwidth
 * rate unit.
 */
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using static Ralsanex.Protocol.Design.Presentation.StringLoader;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
	using Ralsanex.Protocol.Design.Instrument;

	public interface IMacPort1InterfaceLoader : IInterfaceLoader<ProtocolInstrument>
	{
		IMacStatisticRx MacStatisticRxInstance { get; }
		/// <summary>
		/// This is the only member with a setter among the interfaces here, so callers can change
		/// the unit through this loader.
		/// </summary>
		BandwidthRateUnit BandWidthRateUnit { get; set; }
	}
}
