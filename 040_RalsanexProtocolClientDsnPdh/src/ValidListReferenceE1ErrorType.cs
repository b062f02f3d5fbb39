using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  /// <summary>
  /// Valid list reference for the E1 errors supported by Protocol.
  /// </summary>
  internal class ValidListReferenceE1ErrorType : ValidListReference<E1ErrorType>
  {
    /// <summary>
    /// The list order sets the order the E1 errors are offered in; each entry takes its localized
    /// caption.
    /// </summary>
    public ValidListReferenceE1ErrorType()
    {
      Add(E1ErrorType.Fas, LanguageResources.E1ErrorTypeFas);
      Add(E1ErrorType.Crc4, LanguageResources.E1ErrorTypeCrc4);
      Add(E1ErrorType.EBit, LanguageResources.E1ErrorTypeEBit);
    }
  }
}
