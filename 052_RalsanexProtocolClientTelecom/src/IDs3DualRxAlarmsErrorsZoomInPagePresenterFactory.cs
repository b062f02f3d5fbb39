/*
 * Declares a typed factory that builds the detailed DS3 alarms and errors presenters for each
 * port, each method joining one view with its matching model provider.
 */
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
	public interface IDs3DualRxAlarmsErrorsZoomInPagePresenterFactory : ITypedFactory
	{
		DS3AlarmsDetailedPresenter CreateDS3AlarmsDetailedPresenterP1( IDS3AlarmsView view, IDS3AlarmsModelProvider modelProvider );
		DS3ErrorsDetailedPresenter CreateDS3ErrorsDetailedPresenterP1( IDS3ErrorsView view, IDS3ErrorsModelProvider modelProvider );

		/// <summary>
		/// The P2 methods share the P1 signatures, so only the method name keeps a P2 view paired
		/// with its P2 provider.
		/// </summary>
		DS3AlarmsDetailedPresenter CreateDS3AlarmsDetailedPresenterP2( IDS3AlarmsView view, IDS3AlarmsModelProvider modelProvider );
		DS3ErrorsDetailedPresenter CreateDS3ErrorsDetailedPresenterP2( IDS3ErrorsView view, IDS3ErrorsModelProvider modelProvider );
	}
}
