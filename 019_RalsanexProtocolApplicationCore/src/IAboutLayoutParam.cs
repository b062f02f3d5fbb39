using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// Layout param for the About view.
  /// </summary>
  public interface IAboutLayoutParam : ILayoutParameterProvider
  {
    /// <summary>
    /// Gets the module details form.
    /// </summary>
    IApplicationForm ModuleDetailsForm { get; }

    /// <summary>
    /// Gets the license agreement form.
    /// </summary>
    IApplicationForm LicenseAgreementAgreementForm { get; }
  }
}
