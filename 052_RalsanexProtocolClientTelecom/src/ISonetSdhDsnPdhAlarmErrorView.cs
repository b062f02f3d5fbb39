/*
 * View contract for the combined SONET/SDH and DSN/PDH alarm and error page, exposing eleven
 * sub-views, each matching one creator in ISonetSdhDsnPdhAlarmErrorPresenterFactory. Unlike the
 * SONET/SDH-only view, it has no settable LO flag, and layout changes go through UpdateLayout.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ISonetSdhDsnPdhAlarmErrorView : IAlarmErrorView
    {
        IInterfaceAndRsMsAlarmsErrorsZoomInBoxView InterfaceAndRsMsAlarmsErrorsZoomInBoxView { get; }
        IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView { get; }
        IRsMsAlarmsErrorsView RsMsAlarmsErrorsView { get; }
        IPatternSinglePortAlarmsErrorsView PatternSinglePortAlarmsErrorsView { get; }
        IHopAlarmsErrorsZoomInBoxView HopAlarmsErrorsZoomInBoxView { get; }
        ILopAlarmsErrorsZoomInBoxView LopAlarmsErrorsZoomInBoxView { get; }
        IDS3AlarmsErrorsZoomInBoxView DS3AlarmsErrorsZoomInBoxView { get; }
        IDS1AlarmsErrorsZoomInBoxView DS1AlarmsErrorsZoomInBoxView { get; }
        IE1AlarmsErrorsZoomInBoxView E1AlarmsErrorsZoomInBoxView { get; }
        IE3AlarmsErrorsZoomInBoxView E3AlarmsErrorsZoomInBoxView { get; }
        IE4AlarmsErrorsZoomInBoxView E4AlarmsErrorsZoomInBoxView { get; }
        /// <summary>
        /// Takes the LO flag and the receive DSN/PDH mapping together, matching LoEnable and
        /// DsnPdhMappingRx of the page layout parameters, so both layout inputs arrive in a single
        /// call.
        /// </summary>
        void UpdateLayout(bool loEnable, DsnPdhMapping dsnPdhMapping);
    }
}
