/*
 * Layout parameter for receive framing configuration. It carries only the receive mapping, and
 * ITxFramingConfigurationLayoutParam is its transmit twin.
 */
#region
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
#endregion
namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface IRxFramingConfigurationLayoutParam : ILayoutParameterProvider
  {
    DsnPdhMapping DsnPdhMappingRx                     { get; }
  }
}
