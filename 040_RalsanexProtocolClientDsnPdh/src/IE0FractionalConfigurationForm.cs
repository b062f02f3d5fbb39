using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// The E0 fractional configuration popup: an application form showing the E0 fractional configuration view.
    /// </summary>
    public interface IE0FractionalConfigurationForm : IApplicationForm, IE0FractionalConfigurationView
    {
    }
}
