/*
 * Declares the full dual-receiver DS3 zoom-in view: for each of port 1 and port 2, a title text
 * item followed by that port's DS3 alarms and errors views.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
	public interface IDs3DualRxAlarmsErrorsZoomInView : IAlarmErrorView, IApplicationViewContent
	{
		ITextViewItem Port1Title { get; }
		// P1 view items
		IDS3AlarmsView DS3AlarmsViewP1 { get; }
		IDS3ErrorsView DS3ErrorsViewP1 { get; }

		ITextViewItem Port2Title { get; }
		// P2 view items
		IDS3AlarmsView DS3AlarmsViewP2 { get; }
		IDS3ErrorsView DS3ErrorsViewP2 { get; }
	}
}
