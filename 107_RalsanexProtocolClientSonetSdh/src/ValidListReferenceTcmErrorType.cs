/*
 * Builds the label list for TCM error types, chosen by layer (Hop or not) and then by SONET/SDH
 * mode. HOP lists hold four keys, Iec, Oei, Rei and Viol; the non-Hop lists add Bip for five.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    internal class ValidListReferenceTcmErrorType : ValidListReference<TcmErrorType>
    {
        public ValidListReferenceTcmErrorType(SonetSdhMode mode, HopLopType hopLopType)
        {
            // Any layer value other than Hop takes the LOP branch and gets the Bip entry.
            if (hopLopType == HopLopType.Hop)
            {
                // Sonet picks the SonetHop strings and every other mode picks the SdhHop strings.
                if (mode == SonetSdhMode.Sonet)
                {
                    this.Add(TcmErrorType.Iec, Properties.LanguageResources.SonetHopTcmErrorIec);
                    this.Add(TcmErrorType.Oei, Properties.LanguageResources.SonetHopTcmErrorOei);
                    this.Add(TcmErrorType.Rei, Properties.LanguageResources.SonetHopTcmErrorRei);
                    this.Add(TcmErrorType.Viol, Properties.LanguageResources.SonetHopTcmErrorViol);
                }
                else
                {
                    this.Add(TcmErrorType.Iec, Properties.LanguageResources.SdhHopTcmErrorIec);
                    this.Add(TcmErrorType.Oei, Properties.LanguageResources.SdhHopTcmErrorOei);
                    this.Add(TcmErrorType.Rei, Properties.LanguageResources.SdhHopTcmErrorRei);
                    this.Add(TcmErrorType.Viol, Properties.LanguageResources.SdhHopTcmErrorViol);
                }
            }
            else
            {
                // Both LOP branches register Bip first and then the four keys shared with HOP.
                if (mode == SonetSdhMode.Sonet)
                {
                    // This line holds two Add calls, Bip and Iec, so the SONET LOP branch has the
                    // same five keys as the SDH one below.
                    this.Add(TcmErrorType.Bip, Properties.LanguageResources.SonetLopErrorTcmBip); this.Add(TcmErrorType.Iec, Properties.LanguageResources.SonetLopErrorTcmIec);
                    this.Add(TcmErrorType.Oei, Properties.LanguageResources.SonetLopErrorTcmOei);
                    this.Add(TcmErrorType.Rei, Properties.LanguageResources.SonetLopErrorTcmRei);
                    this.Add(TcmErrorType.Viol, Properties.LanguageResources.SonetLopErrorTcmViol);
                }
                else
                {
                    // For example, mode Sdh with layer Lop ends here and yields five entries with
                    // SdhLop labels.
                    this.Add(TcmErrorType.Bip, Properties.LanguageResources.SdhLopErrorTcmBip);
                    this.Add(TcmErrorType.Iec, Properties.LanguageResources.SdhLopErrorTcmIec);
                    this.Add(TcmErrorType.Oei, Properties.LanguageResources.SdhLopErrorTcmOei);
                    this.Add(TcmErrorType.Rei, Properties.LanguageResources.SdhLopErrorTcmRei);
                    this.Add(TcmErrorType.Viol, Properties.LanguageResources.SdhLopErrorTcmViol);
                }
            }
        }
    }
}
