/*
 * Layout parameter for transmit framing configuration. It carries only the transmit mapping and is
 * the twin of IRxFramingConfigurationLayoutParam.
 */
#region
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
#endregion
namespace Ralsanex.Protocol.Client.DsnPdh
{
  public interface ITxFramingConfigurationLayoutParam : ILayoutParameterProvider
  {
    DsnPdhMapping DsnPdhMappingTx                     { get; }
  }
}
