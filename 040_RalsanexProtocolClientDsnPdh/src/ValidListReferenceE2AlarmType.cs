using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  /// <summary>
  /// Valid list reference for the E2 alarms supported by Protocol.
  /// </summary>
  internal class ValidListReferenceE2AlarmType : ValidListReference<E2AlarmType>
  {
    /// <summary>
    /// The list order sets the order the E2 alarms are offered in; each entry takes its localized
    /// caption.
    /// </summary>
    public ValidListReferenceE2AlarmType()
    {
      Add(E2AlarmType.Ais, LanguageResources.E2AlarmTypeAis);
      Add(E2AlarmType.Lof, LanguageResources.E2AlarmTypeLof);
      Add(E2AlarmType.Rai, LanguageResources.E2AlarmTypeRai);
    }
  }
}
