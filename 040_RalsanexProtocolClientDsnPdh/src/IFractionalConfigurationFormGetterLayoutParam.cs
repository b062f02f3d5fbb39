/*
 * Layout parameter that passes in the application form for fractional configuration.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface IFractionalConfigurationFormGetterLayoutParam : ILayoutParameterProvider
  {
    IApplicationForm FractionalConfigForm { get; }
  }
}
