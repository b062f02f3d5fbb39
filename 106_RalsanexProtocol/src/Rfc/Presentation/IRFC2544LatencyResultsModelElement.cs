/*
 * Returns one latency result, as text or as a double, for a chosen latency mode and result unit;
 * both forms take the same pair of arguments.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public interface IRFC2544LatencyResultsModelElement : IModelElement
    {
        string GetValue(SuiConversionEthernet.Rfc2544LatencyMode displayMode, SuiConversionEthernet.RfcLatencyResultsUnits displayUnit);
        double GetValueTyped(SuiConversionEthernet.Rfc2544LatencyMode displayMode, SuiConversionEthernet.RfcLatencyResultsUnits displayUnit);
    }
}
