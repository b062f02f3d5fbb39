/*
 * Gives a control network configuration results as a read-only collection of table rows.
 */
using System.Collections.ObjectModel;

namespace Ralsanex.Protocol.Design.Presentation
{
    public interface INetworkCongigurationResultTableModelElement : IModelElement
    {
        ReadOnlyCollection<NetworkConfigurationResultTableElement> Rows { get; }
    }
}
