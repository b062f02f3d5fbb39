using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// The Ds0 fractional configuration popup: an application form showing the Ds0 fractional configuration view.
    /// </summary>
    public interface IDs0FractionalConfigurationForm : IApplicationForm, IDs0FractionalConfigurationView
    {
    }
}
