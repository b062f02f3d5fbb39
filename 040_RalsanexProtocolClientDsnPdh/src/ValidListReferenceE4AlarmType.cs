using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  /// <summary>
  /// Valid list reference for the E4 alarms supported by Protocol.
  /// </summary>
  internal class ValidListReferenceE4AlarmType : ValidListReference<E4AlarmType>
  {
    /// <summary>
    /// The list order sets the order the E4 alarms are offered in; each entry takes its localized
    /// caption.
    /// </summary>
    public ValidListReferenceE4AlarmType()
    {
      Add(E4AlarmType.Ais, LanguageResources.E4AlarmTypeAis);
      Add(E4AlarmType.Lof, LanguageResources.E4AlarmTypeLof);
      Add(E4AlarmType.Rai, LanguageResources.E4AlarmTypeRai);
    }
  }
}
