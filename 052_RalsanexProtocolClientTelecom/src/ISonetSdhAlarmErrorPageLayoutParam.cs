/*
 * Layout parameters for the SONET/SDH alarm and error page: the receive LO type, and the layout
 * parameters passed to the HOP and LOP zoom-in box presenter creators.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ISonetSdhAlarmErrorPageLayoutParam : IAlarmErrorLayoutParam
    {
        LoType LoTypeRx { get; }
        IHopAlarmsErrorsZoomInBoxLayoutParam HopAlarmsErrorsZoomInBoxLayoutParam { get; }
        ILopAlarmsErrorsZoomInBoxLayoutParam LopAlarmsErrorsZoomInBoxLayoutParam { get; }
    }
}
