/*
 * Sets display formatters on the traffic stream page model's elements when the model is passed to
 * LoadConfiguration. Three boolean statuses get false and true texts from the page model's string
 * loader, TosDsValue gets a HexStyle.Hexadecimal2 formatter, and TransmitRate gets a percent
 * formatter.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Stream.Presentation {
	public class TrafficStreamConfigurationLoader : IConfigurationLoader<TrafficStreamPageModel,
	                                                                     Design.Instrument.ProtocolInstrument> {
		private readonly IOperationConfirmation
			m_confirmation;

		public TrafficStreamConfigurationLoader(IOperationConfirmation operationConfirmation) {
			m_confirmation = operationConfirmation;
		}

		/// <summary>
		/// Each element is cast to reach its Formatter setter, and each BoolFormatter receives the
		/// false text before the true text. The cast through object lets TransmitRate be cast to
		/// BandwidthModelElement whatever its declared type. It throws InvalidCastException at run
		/// time if the element is not a BandwidthModelElement.
		/// </summary>
		void IConfigurationLoader<TrafficStreamPageModel,
		                          Design.Instrument.ProtocolInstrument>.LoadConfiguration(TrafficStreamPageModel pageModel) {
			((IValueModelElementConfiguration<bool>)pageModel.TosDsStatus).Formatter =
				new BoolFormatter(pageModel.StringLoader.GetTosDsItem(false), pageModel.StringLoader.GetTosDsItem(true));
			((IValueModelElementConfiguration<bool>)pageModel.IpLayerStatus).Formatter =
				new BoolFormatter(pageModel.StringLoader.GetFramingItem(false), pageModel.StringLoader.GetFramingItem(true));
			((IValueModelElementConfiguration<bool>)pageModel.IpV6LayerStatus).Formatter =
				new BoolFormatter(pageModel.StringLoader.GetIPv6FramingItem(false), pageModel.StringLoader.GetIPv6FramingItem(true));
			((IValueModelElementConfiguration<int>)pageModel.TosDsValue).Formatter =
				new HexFormatter(HexStyle.Hexadecimal2);
			((BandwidthModelElement)(object)pageModel.TransmitRate).PercentFormatter = new DoubleFormatter(3, true);
		}
	}
}
