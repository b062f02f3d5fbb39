/*
 * Layout parameters for the combined SONET/SDH and DSN/PDH alarm and error page. It holds one
 * zoom-in box layout parameter per layer view, plus LoEnable and DsnPdhMappingRx, whose types
 * match the two arguments of ISonetSdhDsnPdhAlarmErrorView.UpdateLayout.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ISonetSdhDsnPdhAlarmErrorPageLayoutParam : IAlarmErrorLayoutParam
    {
        IHopAlarmsErrorsZoomInBoxLayoutParam HopAlarmsErrorsZoomInBoxLayoutParam { get; }

        ILopAlarmsErrorsZoomInBoxLayoutParam LopAlarmsErrorsZoomInBoxLayoutParam { get; }

        IDS3AlarmsErrorsZoomInBoxLayoutParam DS3AlarmsErrorsZoomInBoxLayoutParam { get; }
        IDS1AlarmsErrorsZoomInBoxLayoutParam DS1AlarmsErrorsZoomInBoxLayoutParam { get; }
        IE1AlarmsErrorsZoomInBoxLayoutParam E1AlarmsErrorsZoomInBoxLayoutParam { get; }
        IE3AlarmsErrorsZoomInBoxLayoutParam E3AlarmsErrorsZoomInBoxLayoutParam { get; }
        IE4AlarmsErrorsZoomInBoxLayoutParam E4AlarmsErrorsZoomInBoxLayoutParam { get; }
        /// <summary>
        /// Unlike the SONET/SDH-only page, interface and RsMs alarms also get a zoom-in box layout
        /// parameter here.
        /// </summary>
        IInterfaceAndRsMsAlarmsErrorsZoomInBoxLayoutParam InterfaceAndRsMsAlarmsErrorsZoomInBoxLayoutParam { get; }
        bool LoEnable { get; }
        DsnPdhMapping DsnPdhMappingRx { get; }
    }
}
