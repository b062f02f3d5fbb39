/*
 * Fills a label list for path alarm types, choosing between SONET and SDH resource strings by
 * mode. Both branches register the same keys with the matching mode-specific label, except that
 * Pdi is added only for SONET.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    /// <summary>
    /// This class adds entries only in its constructor, so a list for the other mode needs a new
    /// instance.
    /// </summary>
    internal class ValidListReferenceSdhPathAlarmType : ValidListReference<SdhPathAlarmType>
    {
        public ValidListReferenceSdhPathAlarmType(SonetSdhMode mode)
        {
            // Any mode other than Sonet gets the SDH labels, so the SDH branch is also the
            // default.
            if (mode == SonetSdhMode.Sonet)
            {
                this.Add(SdhPathAlarmType.Ais, Properties.LanguageResources.SonetHopAlarmAis);
                this.Add(SdhPathAlarmType.ErdiPcd, Properties.LanguageResources.SonetHopAlarmErdiPcd);
                this.Add(SdhPathAlarmType.ErdiPpd, Properties.LanguageResources.SonetHopAlarmErdiPpd);
                this.Add(SdhPathAlarmType.ErdiPsd, Properties.LanguageResources.SonetHopAlarmErdiPsd);
                this.Add(SdhPathAlarmType.Lom, Properties.LanguageResources.SonetHopAlarmLom);
                this.Add(SdhPathAlarmType.Lop, Properties.LanguageResources.SonetHopAlarmLop);
                // Pdi is SONET-only here, so the SONET list holds eleven entries and the SDH list
                // ten, with no Pdi entry in an SDH-built list.
                this.Add(SdhPathAlarmType.Pdi, Properties.LanguageResources.SonetHopAlarmPdi);
                this.Add(SdhPathAlarmType.Plm, Properties.LanguageResources.SonetHopAlarmPlm);
                this.Add(SdhPathAlarmType.Rdi, Properties.LanguageResources.SonetHopAlarmRdi);
                this.Add(SdhPathAlarmType.Tim, Properties.LanguageResources.SonetHopAlarmTim);
                this.Add(SdhPathAlarmType.Uneq, Properties.LanguageResources.SonetHopAlarmUneq);
            }
            else
            {
                // The SDH branch has the same keys in the same order as above, minus Pdi, each
                // paired with its Sdh-prefixed resource.
                this.Add(SdhPathAlarmType.Ais, Properties.LanguageResources.SdhHopAlarmAis);
                this.Add(SdhPathAlarmType.ErdiPcd, Properties.LanguageResources.SdhHopAlarmErdiPcd);
                this.Add(SdhPathAlarmType.ErdiPpd, Properties.LanguageResources.SdhHopAlarmErdiPpd);
                this.Add(SdhPathAlarmType.ErdiPsd, Properties.LanguageResources.SdhHopAlarmErdiPsd);
                this.Add(SdhPathAlarmType.Lom, Properties.LanguageResources.SdhHopAlarmLom);
                this.Add(SdhPathAlarmType.Lop, Properties.LanguageResources.SdhHopAlarmLop);
                this.Add(SdhPathAlarmType.Plm, Properties.LanguageResources.SdhHopAlarmPlm);
                this.Add(SdhPathAlarmType.Rdi, Properties.LanguageResources.SdhHopAlarmRdi);
                this.Add(SdhPathAlarmType.Tim, Properties.LanguageResources.SdhHopAlarmTim);
                this.Add(SdhPathAlarmType.Uneq, Properties.LanguageResources.SdhHopAlarmUneq);
            }
        }
    }
}
