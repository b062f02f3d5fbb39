/*
 * Builds the label list for TCM alarm types from two choices: the HOP/LOP layer and the SONET/SDH
 * mode. All four combinations register the same six keys, IAis, Ltc, Odi, Rdi, Tim and Uneq, and
 * differ only in which resource family supplies the text.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    internal class ValidListReferenceTcmAlarmType : ValidListReference<TcmAlarmType>
    {
        /// <summary>
        /// The layer is tested first and then the mode, giving four branches that draw on resources
        /// prefixed SonetHop, SdhHop, SonetLop or SdhLop.
        /// </summary>
        public ValidListReferenceTcmAlarmType(SonetSdhMode mode, HopLopType hopLopType)
        {
            // Only HopLopType.Hop takes this branch; any other value falls to the LOP labels
            // below.
            if (hopLopType == HopLopType.Hop)
            {
                // Within HOP, Sonet selects the SONET strings and every other mode selects the SDH
                // strings.
                if (mode == SonetSdhMode.Sonet)
                {
                    this.Add(TcmAlarmType.IAis, Properties.LanguageResources.SonetHopAlarmTcmIAis);
                    this.Add(TcmAlarmType.Ltc, Properties.LanguageResources.SonetHopAlarmTcmLtc);
                    this.Add(TcmAlarmType.Odi, Properties.LanguageResources.SonetHopAlarmTcmOdi);
                    this.Add(TcmAlarmType.Rdi, Properties.LanguageResources.SonetHopAlarmTcmRdi);
                    this.Add(TcmAlarmType.Tim, Properties.LanguageResources.SonetHopAlarmTcmTim);
                    this.Add(TcmAlarmType.Uneq, Properties.LanguageResources.SonetHopAlarmTcmUneq);
                }
                else
                {
                    this.Add(TcmAlarmType.IAis, Properties.LanguageResources.SdhHopAlarmTcmIAis);
                    this.Add(TcmAlarmType.Ltc, Properties.LanguageResources.SdhHopAlarmTcmLtc);
                    this.Add(TcmAlarmType.Odi, Properties.LanguageResources.SdhHopAlarmTcmOdi);
                    this.Add(TcmAlarmType.Rdi, Properties.LanguageResources.SdhHopAlarmTcmRdi);
                    this.Add(TcmAlarmType.Tim, Properties.LanguageResources.SdhHopAlarmTcmTim);
                    this.Add(TcmAlarmType.Uneq, Properties.LanguageResources.SdhHopAlarmTcmUneq);
                }
            }
            else
            {
                // This is the same mode test as in the HOP branch, so any mode other than Sonet
                // produces an SDH list. For example, mode Sdh with a non-Hop layer takes the
                // SdhLop resources.
                if (mode == SonetSdhMode.Sonet)
                {
                    this.Add(TcmAlarmType.IAis, Properties.LanguageResources.SonetLopAlarmTcmIAis);
                    this.Add(TcmAlarmType.Ltc, Properties.LanguageResources.SonetLopAlarmTcmLtc);
                    this.Add(TcmAlarmType.Odi, Properties.LanguageResources.SonetLopAlarmTcmOdi);
                    this.Add(TcmAlarmType.Rdi, Properties.LanguageResources.SonetLopAlarmTcmRdi);
                    this.Add(TcmAlarmType.Tim, Properties.LanguageResources.SonetLopAlarmTcmTim);
                    this.Add(TcmAlarmType.Uneq, Properties.LanguageResources.SonetLopAlarmTcmUneq);
                }
                else
                {
                    this.Add(TcmAlarmType.IAis, Properties.LanguageResources.SdhLopAlarmTcmIAis);
                    this.Add(TcmAlarmType.Ltc, Properties.LanguageResources.SdhLopAlarmTcmLtc);
                    this.Add(TcmAlarmType.Odi, Properties.LanguageResources.SdhLopAlarmTcmOdi);
                    this.Add(TcmAlarmType.Rdi, Properties.LanguageResources.SdhLopAlarmTcmRdi);
                    this.Add(TcmAlarmType.Tim, Properties.LanguageResources.SdhLopAlarmTcmTim);
                    this.Add(TcmAlarmType.Uneq, Properties.LanguageResources.SdhLopAlarmTcmUneq);
                }
            }
        }
    }
}
