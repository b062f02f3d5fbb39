/*
 * Supplies display text for SONET/SDH error and alarm keys, choosing Sonet or SDH wording from the
 * rate most recently applied from the interface setup model. On connect the processor stores the
 * globalization service from the model provider and subscribes to the setup model. It then
 * registers itself as the translator for the key constants declared below. OnInterfaceSetupChanged
 * keeps two fields, the mode and the STS-1e flag, and Translate reads them on every call; for TCM
 * keys Translate also inspects the position sent with the request to choose low-order or
 * high-order text. On disconnect every registration for this instance is removed and the service
 * reference is dropped.
 */
using System;
using System.Linq;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes.Frame;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Overrides the connect and disconnect hooks of its model-processor base, and serves as the
    /// translator whose Translate method receives the keys it registered with the globalization
    /// service.
    /// </summary>
    internal sealed class DbSonetSdhGlobalizationProcessor
        : DbModelObjectProcessor<IDbSonetSdhGlobalizationDependenciesModelProvider>, IDbSonetSdhGlobalizationProcessor
    {
        #region Fields

        #region Error

        /// <summary>
        /// Each constant is a globalization key: RegisterAsTranslator registers it and Translate
        /// matches it in a case label, so both sides change together when a value is edited, but it
        /// must still equal the Key values that callers pass in.
        /// </summary>
        private const string B3 = "SdhPathErrorType.B3";
        private const string HopErrorRei = "SdhPathErrorType.Rei";
        /// <summary>
        /// Tu3 error keys have no texts of their own: Tu3B3 shares the B3 text, while Tu3ErrorRei
        /// shares the low-order Rei text, not the high-order one.
        /// </summary>
        private const string Tu3B3 = "Tu3ErrorType.B3";
        private const string Tu3ErrorRei = "Tu3ErrorType.Rei";

        /// <summary>
        /// Low-order path error keys; Bip2 has one text in every mode, while LopErrorRei depends on
        /// the mode.
        /// </summary>
        private const string Bip2 = "SdhLowPathErrorType.Bip2";
        private const string LopErrorRei = "SdhLowPathErrorType.Rei";

        /// <summary>
        /// Regenerator-section keys; B1 is fixed text and RsErrorFas switches between section
        /// wording and RS wording by mode.
        /// </summary>
        private const string B1 = "SdhRsLayerErrorType.B1";
        private const string RsErrorFas = "SdhRsLayerErrorType.Fas";

        /// <summary>
        /// Multiplex-section keys; B2 is fixed text and MsErrorRei switches between line wording
        /// and MS wording by mode.
        /// </summary>
        private const string B2 = "SdhMsLayerErrorType.B2";
        private const string MsErrorRei = "SdhMsLayerErrorType.Rei";

        /// <summary>
        /// The four TCM error keys are the only error keys whose text also depends on the request
        /// position, through IsLop.
        /// </summary>
        private const string TcmErrorIec = "TcmErrorType.Iec";
        private const string TcmErrorRei = "TcmErrorType.Rei";
        private const string TcmErrorOei = "TcmErrorType.Oei";
        private const string TcmErrorViol = "TcmErrorType.Viol";

        #endregion

        #region HOP Alarm

        /// <summary>
        /// High-order path alarm keys; every one except HopAlarmPdi gets mode-dependent text in
        /// Translate.
        /// </summary>
        private const string HopAlarmAis = "SdhPathAlarmType.Ais";
        private const string HopAlarmRdi = "SdhPathAlarmType.Rdi";
        private const string HopAlarmErdiPsd = "SdhPathAlarmType.ErdiPsd";
        private const string HopAlarmErdiPcd = "SdhPathAlarmType.ErdiPcd";
        private const string HopAlarmErdiPpd = "SdhPathAlarmType.ErdiPpd";
        private const string HopAlarmLom = "SdhPathAlarmType.Lom";
        private const string HopAlarmLop = "SdhPathAlarmType.Lop";
        private const string HopAlarmTim = "SdhPathAlarmType.Tim";
        private const string HopAlarmPlm = "SdhPathAlarmType.Plm";
        private const string HopAlarmPdi = "SdhPathAlarmType.Pdi";
        private const string HopAlarmUneq = "SdhPathAlarmType.Uneq";

        #endregion

        #region Tu3 Alarm

        /// <summary>
        /// Tu3 alarm keys are extra case labels on the matching LOP alarm cases, so a Tu3 alarm is
        /// worded like a low-order path alarm; the three Erdi keys pair Psd, Pcd and Ppd with Vsd,
        /// Vcd and Vpd.
        /// </summary>
        private const string Tu3AlarmAis = "Tu3AlarmType.Ais";
        private const string Tu3AlarmRdi = "Tu3AlarmType.Rdi";
        private const string Tu3AlarmErdiPsd = "Tu3AlarmType.ErdiPsd";
        private const string Tu3AlarmErdiPcd = "Tu3AlarmType.ErdiPcd";
        private const string Tu3AlarmErdiPpd = "Tu3AlarmType.ErdiPpd";
        private const string Tu3AlarmLop = "Tu3AlarmType.Lop";
        private const string Tu3AlarmTim = "Tu3AlarmType.Tim";
        private const string Tu3AlarmPlm = "Tu3AlarmType.Plm";
        private const string Tu3AlarmUneq = "Tu3AlarmType.Uneq";

        #endregion

        #region LOP Alarm

        /// <summary>
        /// LopAlarmRfi is the one LOP alarm key without a Tu3 key sharing its case.
        /// </summary>
        private const string LopAlarmAis = "SdhLowPathAlarmType.Ais";
        private const string LopAlarmRdi = "SdhLowPathAlarmType.Rdi";
        private const string LopAlarmErdiVsd = "SdhLowPathAlarmType.ErdiVsd";
        private const string LopAlarmErdiVcd = "SdhLowPathAlarmType.ErdiVcd";
        private const string LopAlarmErdiVpd = "SdhLowPathAlarmType.ErdiVpd";
        private const string LopAlarmRfi = "SdhLowPathAlarmType.Rfi";
        private const string LopAlarmLop = "SdhLowPathAlarmType.Lop";
        private const string LopAlarmTim = "SdhLowPathAlarmType.Tim";
        private const string LopAlarmPlm = "SdhLowPathAlarmType.Plm";
        private const string LopAlarmUneq = "SdhLowPathAlarmType.Uneq";

        #endregion

        #region TCM Alarm

        /// <summary>
        /// Like the TCM error keys, these choose low-order or high-order text from the position
        /// first, and only then by mode.
        /// </summary>
        private const string TcmAlarmLtc = "TcmAlarmType.Ltc";
        private const string TcmAlarmUneq = "TcmAlarmType.Uneq";
        private const string TcmAlarmIAis = "TcmAlarmType.IAis";
        private const string TcmAlarmRdi = "TcmAlarmType.Rdi";
        private const string TcmAlarmOdi = "TcmAlarmType.Odi";
        private const string TcmAlarmTim = "TcmAlarmType.Tim";

        #endregion

        #region RS Alarm

        /// <summary>
        /// In SDH or Other mode, RsAlarmSef is translated to the resource named Oof, not Sef.
        /// </summary>
        private const string RsAlarmLof = "SdhRsLayerAlarmType.Lof";
        private const string RsAlarmSef = "SdhRsLayerAlarmType.Sef";
        private const string RsAlarmTim = "SdhRsLayerAlarmType.Tim";

        #endregion

        #region MS Alarm

        private const string MsAlarmAis = "SdhMsLayerAlarmType.Ais";
        private const string MsAlarmRdi = "SdhMsLayerAlarmType.Rdi";

        #endregion

        #region Electrical Error

        /// <summary>
        /// Registered only when ManageInterface is true, and translated from the STS-1e flag rather
        /// than from the mode.
        /// </summary>
        private const string ElectricalErrorCv = "ElectricalErrorTypeRx.Cv";

        #endregion

        #endregion

        #region Properties

        #region DbApplicationGlobalizationOperation

        /// <summary>
        /// Set on connect from the model provider and reset to null on disconnect;
        /// RegisterAsTranslator and the disconnect hook both call through it, so it can only be
        /// used between those two events.
        /// </summary>
        private IDbApplicationGlobalizationProcessor DbApplicationGlobalizationOperation { get; set; }

        #endregion

        /// <summary>
        /// Read only by RegisterAsTranslator, which runs during connect, so a value assigned after
        /// connect does not change whether ElectricalErrorCv is registered; the getter is private,
        /// so outside code can set this but not read it.
        /// </summary>
        public bool ManageInterface { private get; set; }

        #endregion

        /// <summary>
        /// True only while the last applied rate was Sonet and equal to RateType.Sts1e; any applied
        /// SDH rate clears it, and Translate reads it only for ElectricalErrorCv.
        /// </summary>
        private bool m_isSonetAndSts1e;

        /// <summary>
        /// Stays Other until a Readonly or Editable rate that is Sonet or SDH arrives; Translate
        /// treats Other like Sdh, because every mode switch there falls to its default branch for
        /// anything but Sonet.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode = SonetSdhMode.Other;

        /// <summary>
        /// Only passes the factory to the base; the globalization service and the setup
        /// subscription are set up later, in OnApplicationConnectModels.
        /// </summary>
        public DbSonetSdhGlobalizationProcessor(IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager)
        {
        }

        /// <summary>
        /// Undoes the registrations that connect made with the globalization service.
        /// </summary>
        protected override void OnApplicationDisconnectModels()
        {
            // Removes every key registered for this instance before the reference is dropped;
            // swapping these two lines would call RemoveAll on null.
            DbApplicationGlobalizationOperation.RemoveAll(this);
            DbApplicationGlobalizationOperation = null;
        }

        /// <summary>
        /// Order matters here: the service reference is stored first, then the setup subscription
        /// is added, and registration runs last, using both that reference and ManageInterface.
        /// </summary>
        protected override void OnApplicationConnectModels(IDbSonetSdhGlobalizationDependenciesModelProvider modelProvider)
        {
            // Must be assigned before RegisterAsTranslator runs at the end of this method, because
            // that call goes through this property.
            DbApplicationGlobalizationOperation = modelProvider.DbApplicationGlobalizationOperation;

            // Subscribes OnInterfaceSetupChanged to the setup model identified by SonetSdhSetupID,
            // so the mode follows the configured rate.
            ModelDistributionOrder.Add(
                Distribution.Of(modelProvider.SonetSdhSetupID).To(OnInterfaceSetupChanged)
                            .At(DeliveryRate.Instant));

            // Registration comes last, so ManageInterface must be set before connect for the
            // electrical key to be included.
            RegisterAsTranslator();
        }

        /// <summary>
        /// Callback for the setup subscription. It writes m_sonetSdhMode and m_isSonetAndSts1e and
        /// nothing else, so the change only shows up in later Translate calls.
        /// </summary>
        private void OnInterfaceSetupChanged(IModelID modelID, IDbObject model)
        {
            // The as cast yields null when the delivered model is not an IDbSonetSdhSetup, and the
            // guard checks that null before Rate is read.
            var sonetSdhSetup = model as IDbSonetSdhSetup;
            Guard.ThrowIfParamNull(sonetSdhSetup, nameof(sonetSdhSetup));

            // Only Readonly or Editable rates are applied. In any other state the previous
            // mode and the STS-1e flag are kept, so the text does not flip while the rate is
            // unsettled.
            if (sonetSdhSetup.Rate.State == DataState.Readonly || sonetSdhSetup.Rate.State == DataState.Editable)
            {
                // Read once for the two classifier calls; the Sts1e comparison below reads
                // Rate.Value again.
                var sonetSdhRate = sonetSdhSetup.Rate.Value;

                // Sonet is tested first and returns, so the SDH test runs only for rates that
                // IsSonet rejects. Example: a Readonly rate that IsSonet accepts and that equals
                // RateType.Sts1e sets mode Sonet and the flag true, after which ElectricalErrorCv
                // translates to the Bpv text.
                if (SonetSdhUtil.IsSonet(sonetSdhRate))
                {
                    m_sonetSdhMode = SonetSdhMode.Sonet;

                    m_isSonetAndSts1e = sonetSdhSetup.Rate.Value == RateType.Sts1e;

                    return;
                }
                
                // A rate that neither classifier accepts leaves both fields unchanged, including
                // the initial Other mode.
                if (SonetSdhUtil.IsSdh(sonetSdhRate))
                {
                    m_sonetSdhMode = SonetSdhMode.Sdh;

                    // Cleared here because the flag only applies in Sonet mode; without this, a
                    // switch from Sts1e to an SDH rate would keep returning the Bpv text.
                    m_isSonetAndSts1e = false;
                }
            }
        }

        /// <summary>
        /// Registers this instance for all error and alarm keys in one call, then registers the
        /// electrical key separately. Every key passed here needs a case in Translate, since any
        /// key without one reaches the default branch there.
        /// </summary>
        private void RegisterAsTranslator()
        {
            DbApplicationGlobalizationOperation.Add(
                this,
                B3, HopErrorRei,
                Tu3B3, Tu3ErrorRei,
                Bip2, LopErrorRei,
                B1, RsErrorFas,
                B2, MsErrorRei,
                TcmErrorIec, TcmErrorRei, TcmErrorOei, TcmErrorViol,
                HopAlarmAis, HopAlarmRdi, HopAlarmErdiPsd, HopAlarmErdiPcd, HopAlarmErdiPpd, HopAlarmLom, HopAlarmLop,
                HopAlarmTim, HopAlarmPlm, HopAlarmPdi, HopAlarmUneq,
                Tu3AlarmAis, Tu3AlarmRdi, Tu3AlarmErdiPsd, Tu3AlarmErdiPcd, Tu3AlarmErdiPpd, Tu3AlarmLop,
                Tu3AlarmTim, Tu3AlarmPlm, Tu3AlarmUneq,
                LopAlarmAis, LopAlarmRdi, LopAlarmErdiVsd, LopAlarmErdiVcd, LopAlarmErdiVpd, LopAlarmRfi, LopAlarmLop,
                LopAlarmTim, LopAlarmPlm, LopAlarmUneq,
                TcmAlarmLtc, TcmAlarmUneq, TcmAlarmIAis, TcmAlarmRdi, TcmAlarmOdi, TcmAlarmTim,
                RsAlarmLof, RsAlarmSef, RsAlarmTim,
                MsAlarmAis, MsAlarmRdi);

            // Checked at registration time only; toggling ManageInterface afterwards neither adds
            // nor removes this key.
            if (ManageInterface)
            {
                DbApplicationGlobalizationOperation.Add(this, ElectricalErrorCv);
            }
        }

        /// <summary>
        /// Returns the resource text for a registered key under the current mode. Keys fall into
        /// three kinds: fixed text (B3, Tu3B3, Bip2, B1, B2, HopAlarmPdi); text chosen by mode;
        /// and, for TCM keys, text chosen first by IsLop on the request position and then by mode.
        /// Sdh and Other both take the default branches, so text reads as SDH until a Sonet rate is
        /// applied.
        /// </summary>
        public string Translate(TranslationInformation translationInformation)
        {
            // Case labels use the same constants that were passed to Add, so keys are compared as
            // exact, case-sensitive strings, as with any C# string switch.
            switch (translationInformation.Key)
            {
                // Tu3B3 shares the high-order B3 text, and like the other parity keys here it does
                // not vary with the mode.
                case B3:
                case Tu3B3:
                    return Properties.LanguageResources.B3;
                // This and the other mode switches default for anything but Sonet, so both Sdh and
                // the initial Other produce the SDH text.
                case HopErrorRei:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopErrorRei;
                        default:
                            return Properties.LanguageResources.SdhHopErrorRei;
                    }
                }
                case Bip2:
                    return Properties.LanguageResources.BIP2;
                // Tu3ErrorRei is worded as a low-order path Rei, unlike Tu3B3 above, which uses
                // the high-order B3 text.
                case LopErrorRei:
                case Tu3ErrorRei:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetLopErrorRei;
                        default:
                            return Properties.LanguageResources.SdhLopErrorRei;
                    }
                }
                case B1:
                    return Properties.LanguageResources.B1;
                // In Sonet mode the RS layer is worded as section text; the MS cases further down
                // likewise use line text.
                case RsErrorFas:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetSectionErrorFas;
                        default:
                            return Properties.LanguageResources.SdhRsErrorFas;
                    }
                }
                // B2, like B1, B3 and Bip2, has a single text for both modes.
                case B2:
                    return Properties.LanguageResources.B2;
                case MsErrorRei:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetLineErrorRei;
                        default:
                            return Properties.LanguageResources.SdhMsErrorRei;
                    }
                }
                // TCM cases check the position first. Example: TcmErrorIec with a position holding
                // an ITFSonetSdhLoPositionContainer in Sonet mode returns SonetLopErrorTcmIec; the
                // same key with no such element, in Sdh or Other mode, returns SdhHopTcmErrorIec.
                case TcmErrorIec:
                {
                    // Returns from inside the if, so the high-order switch after it is reached
                    // only when IsLop is false.
                    if (IsLop(translationInformation.Position))
                    {
                        switch (m_sonetSdhMode)
                        {
                            case SonetSdhMode.Sonet:
                                return Properties.LanguageResources.SonetLopErrorTcmIec;
                            default:
                                return Properties.LanguageResources.SdhLopErrorTcmIec;
                        }
                    }
                    
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopTcmErrorIec;
                        default:
                            return Properties.LanguageResources.SdhHopTcmErrorIec;
                    }
                }
                // The remaining TCM error and alarm cases repeat this two-level choice; only the
                // resource names differ.
                case TcmErrorRei:
                {
                    if (IsLop(translationInformation.Position))
                    {
                        switch (m_sonetSdhMode)
                        {
                            case SonetSdhMode.Sonet:
                                return Properties.LanguageResources.SonetLopErrorTcmRei;
                            default:
                                return Properties.LanguageResources.SdhLopErrorTcmRei;
                        }
                    }
                    
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopTcmErrorRei;
                        default:
                            return Properties.LanguageResources.SdhHopTcmErrorRei;
                    }
                }
                case TcmErrorOei:
                {
                    if (IsLop(translationInformation.Position))
                    {
                        switch (m_sonetSdhMode)
                        {
                            case SonetSdhMode.Sonet:
                                return Properties.LanguageResources.SonetLopErrorTcmOei;
                            default:
                                return Properties.LanguageResources.SdhLopErrorTcmOei;
                        }
                    }
                    
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopTcmErrorOei;
                        default:
                            return Properties.LanguageResources.SdhHopTcmErrorOei;
                    }
                }
                case TcmErrorViol:
                {
                    if (IsLop(translationInformation.Position))
                    {
                        switch (m_sonetSdhMode)
                        {
                            case SonetSdhMode.Sonet:
                                return Properties.LanguageResources.SonetLopErrorTcmViol;
                            default:
                                return Properties.LanguageResources.SdhLopErrorTcmViol;
                        }
                    }
                    
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopTcmErrorViol;
                        default:
                            return Properties.LanguageResources.SdhHopTcmErrorViol;
                    }
                }
                // From here, each high-order alarm case picks Sonet or SDH text from the mode
                // alone.
                case HopAlarmAis:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopAlarmAis;
                        default:
                            return Properties.LanguageResources.SdhHopAlarmAis;
                    }
                }
                case HopAlarmRdi:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopAlarmRdi;
                        default:
                            return Properties.LanguageResources.SdhHopAlarmRdi;
                    }
                }
                case HopAlarmErdiPsd:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopAlarmErdiPsd;
                        default:
                            return Properties.LanguageResources.SdhHopAlarmErdiPsd;
                    }
                }
                case HopAlarmErdiPcd:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopAlarmErdiPcd;
                        default:
                            return Properties.LanguageResources.SdhHopAlarmErdiPcd;
                    }
                }
                case HopAlarmErdiPpd:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopAlarmErdiPpd;
                        default:
                            return Properties.LanguageResources.SdhHopAlarmErdiPpd;
                    }
                }
                case HopAlarmLom:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopAlarmLom;
                        default:
                            return Properties.LanguageResources.SdhHopAlarmLom;
                    }
                }
                case HopAlarmLop:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopAlarmLop;
                        default:
                            return Properties.LanguageResources.SdhHopAlarmLop;
                    }
                }
                case HopAlarmTim:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopAlarmTim;
                        default:
                            return Properties.LanguageResources.SdhHopAlarmTim;
                    }
                }
                case HopAlarmPlm:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopAlarmPlm;
                        default:
                            return Properties.LanguageResources.SdhHopAlarmPlm;
                    }
                }
                // The one alarm case without a mode switch: it returns the Sonet-named text
                // whatever m_sonetSdhMode holds, including Sdh.
                case HopAlarmPdi:
                {
                    return Properties.LanguageResources.SonetHopAlarmPdi;
                }
                case HopAlarmUneq:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopAlarmUneq;
                        default:
                            return Properties.LanguageResources.SdhHopAlarmUneq;
                    }
                }
                // Each low-order alarm case also carries the matching Tu3 label, so both key
                // families return the same string.
                case LopAlarmAis:
                case Tu3AlarmAis:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetLopAlarmAis;
                        default:
                            return Properties.LanguageResources.SdhLopAlarmAis;
                    }
                }
                case LopAlarmRdi:
                case Tu3AlarmRdi:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetLopAlarmRdi;
                        default:
                            return Properties.LanguageResources.SdhLopAlarmRdi;
                    }
                }
                case LopAlarmErdiVsd:
                case Tu3AlarmErdiPsd:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetLopAlarmErdiVsd;
                        default:
                            return Properties.LanguageResources.SdhLopAlarmErdiVsd;
                    }
                }
                case LopAlarmErdiVcd:
                case Tu3AlarmErdiPcd:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetLopAlarmErdiVcd;
                        default:
                            return Properties.LanguageResources.SdhLopAlarmErdiVcd;
                    }
                }
                case LopAlarmErdiVpd:
                case Tu3AlarmErdiPpd:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetLopAlarmErdiVpd;
                        default:
                            return Properties.LanguageResources.SdhLopAlarmErdiVpd;
                    }
                }
                // No Tu3 label here, since no Tu3 Rfi key is declared or registered.
                case LopAlarmRfi:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetLopAlarmRfi;
                        default:
                            return Properties.LanguageResources.SdhLopAlarmRfi;
                    }
                }
                case LopAlarmLop:
                case Tu3AlarmLop:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetLopAlarmLop;
                        default:
                            return Properties.LanguageResources.SdhLopAlarmLop;
                    }
                }
                case LopAlarmTim:
                case Tu3AlarmTim:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetLopAlarmTim;
                        default:
                            return Properties.LanguageResources.SdhLopAlarmTim;
                    }
                }
                case LopAlarmPlm:
                case Tu3AlarmPlm:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetLopAlarmPlm;
                        default:
                            return Properties.LanguageResources.SdhLopAlarmPlm;
                    }
                }
                case LopAlarmUneq:
                case Tu3AlarmUneq:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetLopAlarmUneq;
                        default:
                            return Properties.LanguageResources.SdhLopAlarmUneq;
                    }
                }
                // TCM alarm cases follow the same order as the TCM error cases: IsLop first, then
                // the mode.
                case TcmAlarmLtc:
                {
                    if (IsLop(translationInformation.Position))
                    {
                        switch (m_sonetSdhMode)
                        {
                            case SonetSdhMode.Sonet:
                                return Properties.LanguageResources.SonetLopAlarmTcmLtc;
                            default:
                                return Properties.LanguageResources.SdhLopAlarmTcmLtc;
                        }
                    }
                    
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopAlarmTcmLtc;
                        default:
                            return Properties.LanguageResources.SdhHopAlarmTcmLtc;
                    }
                }
                case TcmAlarmUneq:
                {
                    if (IsLop(translationInformation.Position))
                    {
                        switch (m_sonetSdhMode)
                        {
                            case SonetSdhMode.Sonet:
                                return Properties.LanguageResources.SonetLopAlarmTcmUneq;
                            default:
                                return Properties.LanguageResources.SdhLopAlarmTcmUneq;
                        }
                    }
                    
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopAlarmTcmUneq;
                        default:
                            return Properties.LanguageResources.SdhHopAlarmTcmUneq;
                    }
                }
                case TcmAlarmIAis:
                {
                    if (IsLop(translationInformation.Position))
                    {
                        switch (m_sonetSdhMode)
                        {
                            case SonetSdhMode.Sonet:
                                return Properties.LanguageResources.SonetLopAlarmTcmIAis;
                            default:
                                return Properties.LanguageResources.SdhLopAlarmTcmIAis;
                        }
                    }
                    
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopAlarmTcmIAis;
                        default:
                            return Properties.LanguageResources.SdhHopAlarmTcmIAis;
                    }
                }
                case TcmAlarmRdi:
                {
                    if (IsLop(translationInformation.Position))
                    {
                        switch (m_sonetSdhMode)
                        {
                            case SonetSdhMode.Sonet:
                                return Properties.LanguageResources.SonetLopAlarmTcmRdi;
                            default:
                                return Properties.LanguageResources.SdhLopAlarmTcmRdi;
                        }
                    }
                    
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopAlarmTcmRdi;
                        default:
                            return Properties.LanguageResources.SdhHopAlarmTcmRdi;
                    }
                }
                case TcmAlarmOdi:
                {
                    if (IsLop(translationInformation.Position))
                    {
                        switch (m_sonetSdhMode)
                        {
                            case SonetSdhMode.Sonet:
                                return Properties.LanguageResources.SonetLopAlarmTcmOdi;
                            default:
                                return Properties.LanguageResources.SdhLopAlarmTcmOdi;
                        }
                    }
                    
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopAlarmTcmOdi;
                        default:
                            return Properties.LanguageResources.SdhHopAlarmTcmOdi;
                    }
                }
                case TcmAlarmTim:
                {
                    if (IsLop(translationInformation.Position))
                    {
                        switch (m_sonetSdhMode)
                        {
                            case SonetSdhMode.Sonet:
                                return Properties.LanguageResources.SonetLopAlarmTcmTim;
                            default:
                                return Properties.LanguageResources.SdhLopAlarmTcmTim;
                        }
                    }
                    
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetHopAlarmTcmTim;
                        default:
                            return Properties.LanguageResources.SdhHopAlarmTcmTim;
                    }
                }
                // Section-named text in Sonet mode, RS-named text otherwise.
                case RsAlarmLof:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetSectionAlarmLof;
                        default:
                            return Properties.LanguageResources.SdhRsAlarmLof;
                    }
                }
                // In SDH or Other mode this key returns the resource named SdhRsAlarmOof; only
                // Sonet mode uses the Sef-named text.
                case RsAlarmSef:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetSectionAlarmSef;
                        default:
                            return Properties.LanguageResources.SdhRsAlarmOof;
                    }
                }
                case RsAlarmTim:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetSectionAlarmTim;
                        default:
                            return Properties.LanguageResources.SdhRsAlarmTim;
                    }
                }
                // MS alarms use line-named texts in Sonet mode.
                case MsAlarmAis:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetLineAlarmAis;
                        default:
                            return Properties.LanguageResources.SdhMsAlarmAis;
                    }
                }
                case MsAlarmRdi:
                {
                    switch (m_sonetSdhMode)
                    {
                        case SonetSdhMode.Sonet:
                            return Properties.LanguageResources.SonetLineAlarmRdi;
                        default:
                            return Properties.LanguageResources.SdhMsAlarmRdi;
                    }
                }
                // Depends on the STS-1e flag, not on the mode: Bpv only when the last applied rate
                // was a Sonet Sts1e, and Cv otherwise, including before any rate has been applied.
                case ElectricalErrorCv:
                {
                    return m_isSonetAndSts1e
                        ? Properties.LanguageResources.ElectricalErrorBpv
                        : Properties.LanguageResources.ElectricalErrorCv;
                }
                // Reached for any key without a case label, for instance one added to
                // RegisterAsTranslator without a matching case here; the message includes the key
                // so it can be identified.
                default:
                    Guard.Throw(new ApplicationException("Unknown SonetSdh globalization key: " + translationInformation.Key));
                    // Returned only if Guard.Throw returns instead of throwing.
                    return null;
            }
        }

        /// <summary>
        /// True when any position element implements ITFSonetSdhLoPositionContainer. An empty
        /// element sequence gives false, so the TCM cases then return high-order text; a null
        /// container fails at the member access before any check is made.
        /// </summary>
        private static bool IsLop(IPositionContainer positionContainer)
        {
            // OfType skips elements of other types as well as nulls, and Any stops at the first
            // match, so later elements are not examined.
            return positionContainer.PositionElements.OfType<ITFSonetSdhLoPositionContainer>().Any();
        }
    }
}
