/*
 * Wraps a COM Tu3 injection object on top of BasePathInjection. When an update arrives, it raises
 * the base notification with new, empty Tu3InjectionEventArgs; the XML passed in is not read.
 */
using RalsanexInterop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public class Tu3Injection : BasePathInjection, RalsanexInterop.ITu3Injection
	{
		#region Protected methods

		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			Tu3InjectionEventArgs e = new Tu3InjectionEventArgs();

			OnBaseNotifyUpdate(e);
		}

		#endregion Protected methods

		#region Internal methods

		internal Tu3Injection(RalsanexInterop.ITu3Injection comObject)
			: base (comObject)

		{
			this.comObject = comObject;
		}

		#endregion Internal methods

		#region Private fields

		private readonly RalsanexInterop.ITu3Injection comObject;

		#endregion Private fields
	}
}
