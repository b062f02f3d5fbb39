/*
 * Declares the view contract for a two-port DS3 zoom-in box: a DS3 alarms view and a DS3 errors
 * view for each of P1 and P2, plus the zoom box that holds them.
 */
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
	public interface IDs3DualRxAlarmsErrorsZoomInBoxView : IApplicationViewContent
	{
		// P1 view items
		IDS3AlarmsView DS3AlarmsP1View { get; }
		IDS3ErrorsView DS3ErrorsP1View { get; }

		// P2 view items
		IDS3AlarmsView DS3AlarmsP2View { get; }
		IDS3ErrorsView DS3ErrorsP2View { get; }

		// Zoom Box
		IZoomInBox Ds3DualRxZoomBox { get; }
	}
}
