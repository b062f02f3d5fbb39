/*
 * Wraps a COM Tu3 overhead receive statistic on top of BasePathOhStatisticRx. The class is marked
 * Recordable(false) for the script recorder. Each update raises the base notification with a new,
 * empty Tu3OhStatisticRxEventArgs, and the XML is not read.
 */
using Ralsanex.Protocol.Services.Script.Recorder;
using RalsanexInterop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Recordable(false)]
	public class Tu3OhStatisticRx : BasePathOhStatisticRx, RalsanexInterop.ITu3OhStatisticRx
	{
		#region Protected methods

		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			Tu3OhStatisticRxEventArgs e = new Tu3OhStatisticRxEventArgs();

			OnBaseNotifyUpdate(e);
		}

		#endregion Protected methods

		#region Internal methods

		internal Tu3OhStatisticRx(RalsanexInterop.ITu3OhStatisticRx comObject)
			: base (comObject)

		{
			this.comObject = comObject;
		}

		#endregion Internal methods

		#region Private fields

		private readonly RalsanexInterop.ITu3OhStatisticRx comObject;

		#endregion Private fields
	}
}
