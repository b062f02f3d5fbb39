/*
 * Builds the valid-list reference that pairs SDH path alarm types for TU3 with display texts from
 * LanguageResources. Each of the nine Add calls in the constructor adds one enum value with its
 * localized string.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

#region File Information

#endregion

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    ///   Valid list reference for SonetSdh Sdh Path TU3 Alarm Type.
    /// </summary>
    internal class ValidListReferenceSdhPathTu3AlarmType : ValidListReference<SdhPathAlarmType>
    {
        /// <summary>
        ///   Constructor.
        /// </summary>
        /// <param name="mode"> The mode. </param>
        public ValidListReferenceSdhPathTu3AlarmType(SonetSdhMode mode)
        {
            Add(SdhPathAlarmType.Ais, LanguageResources.SdhLopAlarmAis);
            Add(SdhPathAlarmType.Lop, LanguageResources.SdhLopAlarmLop);
            Add(SdhPathAlarmType.Uneq, LanguageResources.SdhLopAlarmUneq);
            Add(SdhPathAlarmType.Tim, LanguageResources.SdhLopAlarmTim);
            Add(SdhPathAlarmType.Plm, LanguageResources.SdhLopAlarmPlm);
            Add(SdhPathAlarmType.Rdi, LanguageResources.SdhLopAlarmRdi);
            // The enhanced RDI values ErdiPcd, ErdiPpd and ErdiPsd take their texts from resources
            // named ErdiVcd, ErdiVpd and ErdiVsd.
            Add(SdhPathAlarmType.ErdiPcd, LanguageResources.SdhLopAlarmErdiVcd);
            Add(SdhPathAlarmType.ErdiPpd, LanguageResources.SdhLopAlarmErdiVpd);
            Add(SdhPathAlarmType.ErdiPsd, LanguageResources.SdhLopAlarmErdiVsd);
        }
    }
}
