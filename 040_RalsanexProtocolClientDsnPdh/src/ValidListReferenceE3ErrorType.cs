using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  /// <summary>
  /// Valid list reference for the E3 errors supported by Protocol.
  /// </summary>
  internal class ValidListReferenceE3ErrorType : ValidListReference<E3ErrorType>
  {
    /// <summary>
    /// E3 offers a single error type, so this pick-list has only one entry.
    /// </summary>
    public ValidListReferenceE3ErrorType()
    {
      Add(E3ErrorType.Fas, LanguageResources.E3ErrorTypeFas);
    }
  }
}
