/*
 * Data history element read as text, with overloads selecting either an RFC displayed result or a
 * utilization displayed result.
 */
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;

namespace Ralsanex.Protocol.Design.Presentation
{
    public interface IDataHistoryModelElement : IModelElement
    {
        string GetValue( RfcDisplayedResults displayResult );

        string GetValue( UtilizationDisplayedResults displayResult );
    }
}
