/*
 * Fills a valid-value list for low-path alarm types, pairing each SdhLowPathAlarmType value with a
 * caption from LanguageResources through the inherited Add. The constructor's mode argument picks
 * SONET or SDH wording. Both branches add the same ten alarm values in the same order, so the set
 * of values is the same in either mode and only the caption text changes.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    using Ralsanex.Protocol.Client.SonetSdh.Properties;

    /// <summary>
    /// <para>Clase para accesar los diferentes valores de SdhLowPathAlarmType.</para>
    /// </summary>
    internal class ValidListReferenceSdhLowPathAlarmType : ValidListReference<SdhLowPathAlarmType>
    {
        /// <summary>
        /// <para>Constructor de la clase <see cref="ValidListReferenceSdhLowPathAlarmType"/> para la asignación de SdhLowPathAlarmType.</para>
        /// </summary>
        /// <param name="mode">Modo para asignar los valores de la lista.</param>
        public ValidListReferenceSdhLowPathAlarmType(SonetSdhMode mode)
        {
            // Only the Sonet mode takes the SONET captions; any other SonetSdhMode value falls
            // through to the SDH wording.
            if (mode == SonetSdhMode.Sonet)
            {
                // Keep this list matched value for value with the SDH branch below, because a
                // value added to only one branch would exist in just one mode.
                this.Add(SdhLowPathAlarmType.Ais, LanguageResources.SonetLopAlarmAis);
                this.Add(SdhLowPathAlarmType.ErdiVcd, LanguageResources.SonetLopAlarmErdiVcd);
                this.Add(SdhLowPathAlarmType.ErdiVpd, LanguageResources.SonetLopAlarmErdiVpd);
                this.Add(SdhLowPathAlarmType.ErdiVsd, LanguageResources.SonetLopAlarmErdiVsd);
                this.Add(SdhLowPathAlarmType.Lop, LanguageResources.SonetLopAlarmLop);
                this.Add(SdhLowPathAlarmType.Plm, LanguageResources.SonetLopAlarmPlm);
                this.Add(SdhLowPathAlarmType.Rdi, LanguageResources.SonetLopAlarmRdi);
                this.Add(SdhLowPathAlarmType.Tim, LanguageResources.SonetLopAlarmTim);
                this.Add(SdhLowPathAlarmType.Uneq, LanguageResources.SonetLopAlarmUneq);
                this.Add(SdhLowPathAlarmType.Rfi, LanguageResources.SonetLopAlarmRfi);
            }
            else
            {
                // Same values as the SONET branch, with SDH-named caption resources.
                this.Add(SdhLowPathAlarmType.Ais, LanguageResources.SdhLopAlarmAis);
                this.Add(SdhLowPathAlarmType.ErdiVcd, LanguageResources.SdhLopAlarmErdiVcd);
                this.Add(SdhLowPathAlarmType.ErdiVpd, LanguageResources.SdhLopAlarmErdiVpd);
                this.Add(SdhLowPathAlarmType.ErdiVsd, LanguageResources.SdhLopAlarmErdiVsd);
                this.Add(SdhLowPathAlarmType.Lop, LanguageResources.SdhLopAlarmLop);
                this.Add(SdhLowPathAlarmType.Plm, LanguageResources.SdhLopAlarmPlm);
                this.Add(SdhLowPathAlarmType.Rdi, LanguageResources.SdhLopAlarmRdi);
                this.Add(SdhLowPathAlarmType.Tim, LanguageResources.SdhLopAlarmTim);
                this.Add(SdhLowPathAlarmType.Uneq, LanguageResources.SdhLopAlarmUneq);
                this.Add(SdhLowPathAlarmType.Rfi, LanguageResources.SdhLopAlarmRfi);
            }
        }
    }
}
