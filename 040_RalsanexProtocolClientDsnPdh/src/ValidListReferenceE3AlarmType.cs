using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  /// <summary>
  /// Valid list reference for the E3 alarms supported by Protocol.
  /// </summary>
  internal class ValidListReferenceE3AlarmType : ValidListReference<E3AlarmType>
  {
    /// <summary>
    /// The list order sets the order the E3 alarms are offered in; each entry takes its localized
    /// caption.
    /// </summary>
    public ValidListReferenceE3AlarmType()
    {
      Add(E3AlarmType.Ais, LanguageResources.E3AlarmTypeAis);
      Add(E3AlarmType.Lof, LanguageResources.E3AlarmTypeLof);
      Add(E3AlarmType.Rai, LanguageResources.E3AlarmTypeRai);
    }
  }
}
