/*
 * Wraps a COM Tu3 receive statistic on top of BasePathStatisticRx, and the class carries
 * Recordable(false). An update raises the base notification with a new, empty
 * Tu3StatisticRxEventArgs; the update XML goes unused.
 */
using Ralsanex.Protocol.Services.Script.Recorder;
using RalsanexInterop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Recordable(false)]
	public class Tu3StatisticRx : BasePathStatisticRx, RalsanexInterop.ITu3StatisticRx
	{
		#region Protected methods

		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			Tu3StatisticRxEventArgs e = new Tu3StatisticRxEventArgs();

			OnBaseNotifyUpdate(e);
		}

		#endregion Protected methods

		#region Internal methods

		internal Tu3StatisticRx(RalsanexInterop.ITu3StatisticRx comObject)
			: base (comObject)

		{
			this.comObject = comObject;
		}

		#endregion Internal methods

		#region Private fields

		private readonly RalsanexInterop.ITu3StatisticRx comObject;

		#endregion Private fields
	}
}
