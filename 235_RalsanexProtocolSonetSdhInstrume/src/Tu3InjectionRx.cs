/*
 * Wraps a COM Tu3 receive-side injection object on top of BasePathInjectionRx. Each update is
 * passed to the base notification as a new, empty Tu3InjectionRxEventArgs, and the update XML is
 * left unread.
 */
using RalsanexInterop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public class Tu3InjectionRx : BasePathInjectionRx, RalsanexInterop.ITu3InjectionRx
	{
		#region Protected methods

		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			Tu3InjectionRxEventArgs e = new Tu3InjectionRxEventArgs();

			OnBaseNotifyUpdate(e);
		}

		#endregion Protected methods

		#region Internal methods

		internal Tu3InjectionRx(RalsanexInterop.ITu3InjectionRx comObject)
			: base (comObject)

		{
			this.comObject = comObject;
		}

		#endregion Internal methods

		#region Private fields

		private readonly RalsanexInterop.ITu3InjectionRx comObject;

		#endregion Private fields
	}
}
