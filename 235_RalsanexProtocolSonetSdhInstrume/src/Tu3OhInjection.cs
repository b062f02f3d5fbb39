/*
 * Wraps a COM Tu3 overhead injection object on top of BasePathOhInjection. Its update override
 * ignores the XML text and raises the base notification with a new, empty Tu3OhInjectionEventArgs.
 */
using RalsanexInterop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public class Tu3OhInjection : BasePathOhInjection, RalsanexInterop.ITu3OhInjection
	{
		#region Protected methods

		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			Tu3OhInjectionEventArgs e = new Tu3OhInjectionEventArgs();

			OnBaseNotifyUpdate(e);
		}

		#endregion Protected methods

		#region Internal methods

		internal Tu3OhInjection(RalsanexInterop.ITu3OhInjection comObject)
			: base (comObject)

		{
			this.comObject = comObject;
		}

		#endregion Internal methods

		#region Private fields

		private readonly RalsanexInterop.ITu3OhInjection comObject;

		#endregion Private fields
	}
}
