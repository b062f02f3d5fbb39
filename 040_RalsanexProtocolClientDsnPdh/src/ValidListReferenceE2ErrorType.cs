using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  /// <summary>
  /// Valid list reference for the E2 errors supported by Protocol.
  /// </summary>
  internal class ValidListReferenceE2ErrorType : ValidListReference<E2ErrorType>
  {
    /// <summary>
    /// E2 offers a single error type, so this pick-list has only one entry.
    /// </summary>
    public ValidListReferenceE2ErrorType()
    {
      Add(E2ErrorType.Fas, LanguageResources.E2ErrorTypeFas);
    }
  }
}
