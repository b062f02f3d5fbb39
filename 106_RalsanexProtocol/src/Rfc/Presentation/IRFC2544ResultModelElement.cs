/*
 * Returns one RFC 2544 result, as text or as a double, in a requested unit and optionally at a
 * given layer. The delegates take the displayed result kind and yield a value or a display state.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public delegate T GetRfcResultValueCallback<T>(SuiConversionEthernet.RfcDisplayedResults rfcDisplayedResultsType);
    public delegate DisplayState GetRfcResultDisplayStateCallback(SuiConversionEthernet.RfcDisplayedResults rfcDisplayedResultsType);

    public interface IRFC2544ResultModelElement : IModelElement
    {
        /// <summary>
        /// Only the text forms take a port speed; the typed forms take just the unit and optional
        /// layer.
        /// </summary>
        string GetValue(SuiConversionEthernet.PortSpeed speed,SuiConversionEthernet.RfcUnits unit);
        string GetValue(SuiConversionEthernet.PortSpeed speed, SuiConversionEthernet.RfcUnits unit, SuiConversionEthernet.Rfc2544Layer layer);

        double GetValueTyped(SuiConversionEthernet.RfcUnits unit);
        double GetValueTyped(SuiConversionEthernet.RfcUnits unit, SuiConversionEthernet.Rfc2544Layer layer);

    }
}
