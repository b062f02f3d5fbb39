/*
 * Model element for a bandwidth value that is read, written and bounded as strings in a chosen
 * rate unit; reads and bounds also take the port speed, while SetValue takes only the unit.
 */
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.Instrument.Interop;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;

namespace Ralsanex.Protocol.Design.Presentation
{
    public interface IBandwidthModelElement : IModelElement
    {
        string GetValue(PortSpeed speed, BandwidthRateUnit bandwidthRateUnit);

        void SetValue(BandwidthRateUnit bandwidthRateUnit, string value);

        string GetMin(PortSpeed speed, BandwidthRateUnit bandwidthRateUnit);

        string GetMax(PortSpeed speed, BandwidthRateUnit bandwidthRateUnit);
    }
}
