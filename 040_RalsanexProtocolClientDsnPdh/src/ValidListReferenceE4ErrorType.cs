using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  /// <summary>
  /// Valid list reference for the E4 errors supported by Protocol.
  /// </summary>
  internal class ValidListReferenceE4ErrorType : ValidListReference<E4ErrorType>
  {
    /// <summary>
    /// E4 offers a single error type, so this pick-list has only one entry.
    /// </summary>
    public ValidListReferenceE4ErrorType()
    {
      Add(E4ErrorType.Fas, LanguageResources.E4ErrorTypeFas);
    }
  }
}
