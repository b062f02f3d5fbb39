/*
 * Builds the label list for the three RS layer alarm types, Lof, Sef and Tim, with SONET section
 * wording for Sonet mode and SDH wording otherwise.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    internal class ValidListReferenceSdhRsLayerAlarmType : ValidListReference<SdhRsLayerAlarmType>
    {
        public ValidListReferenceSdhRsLayerAlarmType(SonetSdhMode mode)
        {
            if (mode == SonetSdhMode.Sonet)
            {
                this.Add(SdhRsLayerAlarmType.Lof, Properties.LanguageResources.SonetSectionAlarmLof);
                this.Add(SdhRsLayerAlarmType.Sef, Properties.LanguageResources.SonetSectionAlarmSef);
                this.Add(SdhRsLayerAlarmType.Tim, Properties.LanguageResources.SonetSectionAlarmTim);
            }
            else
            {
                this.Add(SdhRsLayerAlarmType.Lof, Properties.LanguageResources.SdhRsAlarmLof);
                // In SDH mode the Sef key is paired with the resource named SdhRsAlarmOof, so the
                // label shown for Sef comes from that entry and not from an Sef-named one.
                this.Add(SdhRsLayerAlarmType.Sef, Properties.LanguageResources.SdhRsAlarmOof);
                this.Add(SdhRsLayerAlarmType.Tim, Properties.LanguageResources.SdhRsAlarmTim);
            }
        }
    }
}
