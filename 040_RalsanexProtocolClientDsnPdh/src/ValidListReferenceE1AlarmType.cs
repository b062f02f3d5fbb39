/*
 * Lists the six E1 alarm types offered for selection, each paired with its localized caption from
 * the resources. The constructor adds them all in the order shown.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  /// <summary>
  /// Valid list reference for the E1 alarms supported by Protocol.
  /// </summary>
  internal class ValidListReferenceE1AlarmType : ValidListReference<E1AlarmType>
  {
    public ValidListReferenceE1AlarmType()
    {
      Add(E1AlarmType.Ais, LanguageResources.E1AlarmTypeAis);
      Add(E1AlarmType.Lof, LanguageResources.E1AlarmTypeLof);
      Add(E1AlarmType.Rai, LanguageResources.E1AlarmTypeRai);
      Add(E1AlarmType.LosMframe, LanguageResources.E1AlarmTypeLosMframe);
      Add(E1AlarmType.RaiMframe, LanguageResources.E1AlarmTypeRaiMframe);
      Add(E1AlarmType.Ts16Ais, LanguageResources.E1AlarmTypeTs16Ais);
    }
  }
}
