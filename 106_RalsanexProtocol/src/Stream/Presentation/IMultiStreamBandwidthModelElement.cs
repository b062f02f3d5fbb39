/*
 * Extends IMultiStreamModelElement with a bandwidth setting read per stream. Every getter takes
 * the stream, a PortSpeed and a BandwidthRateUnit, so its result depends on both speed and unit.
 * Value, minimum and maximum each also have a HiRes variant with the same arguments. SetValue
 * takes no PortSpeed and receives the value as a string in the given unit.
 */
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using System.IO;
using PortSpeed = Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed;

namespace Ralsanex.Protocol.Stream.Presentation
{
    public interface IMultiStreamBandwidthModelElement<TValue> : IMultiStreamModelElement
    {
        TValue GetValue(ETrafficStreamIdentifier streamNumber, PortSpeed speed, BandwidthRateUnit bandwidthRateUnit);
        TValue GetValueHiRes(ETrafficStreamIdentifier streamNumber, PortSpeed speed, BandwidthRateUnit bandwidthRateUnit);
        void SetValue(ETrafficStreamIdentifier streamNumber, BandwidthRateUnit bandwidthRateUnit, string value);

        TValue GetMin(ETrafficStreamIdentifier streamNumber, PortSpeed speed, BandwidthRateUnit bandwidthRateUnit);
        TValue GetMinHiRes(ETrafficStreamIdentifier streamNumber, PortSpeed speed, BandwidthRateUnit bandwidthRateUnit);
        TValue GetMax(ETrafficStreamIdentifier streamNumber, PortSpeed speed, BandwidthRateUnit bandwidthRateUnit);
        TValue GetMaxHiRes(ETrafficStreamIdentifier streamNumber, PortSpeed speed, BandwidthRateUnit bandwidthRateUnit);
    }
}
