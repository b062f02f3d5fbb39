/*
 * Turns DSn/PDH error and alarm keys into localized display text for the application's
 * globalization service. When models connect, it stores the globalization processor and subscribes
 * to the interface setup so it can track whether the mapping is DSn. It also picks European or
 * default captions for each signal level from a capability flag, then registers its keys with that
 * processor. Translate joins a level caption and an error or alarm resource as "caption-text". The
 * electrical keys are registered only when ManageInterface is true at connect time, and the
 * code-violation text follows the latest tracked mapping.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// The base class is given the provider type, so OnApplicationConnectModels receives a provider
    /// exposing the globalization operation, setup ID and capabilities used below.
    /// </summary>
    internal sealed class DbDsnPdhGlobalizationProcessor : DbModelObjectProcessor<IDbDsnPdhGlobalizationDependenciesModelProvider>,
                                                           IDbDsnPdhLayerMappingAlarmAndErrorGlobalizationProcessor
    {
        #region DSN PDH errors

        /// <summary>
        /// Composite format for every caption-plus-text result: {0} is the level caption and {1}
        /// the error or alarm text, so a caption "A" and a text "B" give "A-B".
        /// </summary>
        private const string DsnPdhErrorAlarmFormat = "{0}-{1}";

        /// <summary>
        /// Each key string below is both an argument RegisterAsTranslator passes to the
        /// globalization processor and a case label in Translate. The two must match exactly: a key
        /// only registered reaches the throwing default case, and a key only handled in Translate
        /// is not registered here.
        /// </summary>
        private const string Ds1Fbit = "Ds1ErrorType.Fbit";
        private const string Ds1Crc6 = "Ds1ErrorType.Crc6";

        private const string Ds3Cbit = "Ds3ErrorType.Cbit";
        private const string Ds3Fbit = "Ds3ErrorType.Fbit";
        private const string Ds3Pbit = "Ds3ErrorType.Pbit";
        private const string Ds3Febe = "Ds3ErrorType.Febe";

        private const string E1Ebit = "E1ErrorType.EBit";
        private const string E1Crc4 = "E1ErrorType.Crc4";
        private const string E1Fas = "E1ErrorType.Fas";

        private const string E2Fas = "E2ErrorType.Fas";

        private const string E3Fas = "E3ErrorType.Fas";

        private const string E4Fas = "E4ErrorType.Fas";

        private const string Ds1Ais = "Ds1AlarmType.Ais";
        private const string Ds1Rai = "Ds1AlarmType.Rai";
        private const string Ds1Oof = "Ds1AlarmType.Oof";

        private const string Ds3Ais = "Ds3AlarmType.Ais";
        private const string Ds3Rdi = "Ds3AlarmType.Rdi";
        private const string Ds3Idle = "Ds3AlarmType.Idle";
        private const string Ds3Oof = "Ds3AlarmType.Oof";

        private const string E1Ais = "E1AlarmType.Ais";
        private const string E1Rai = "E1AlarmType.Rai";
        private const string E1Lof = "E1AlarmType.Lof";
        private const string E1RaiMf = "E1AlarmType.RaiMframe";
        private const string E1LosMf = "E1AlarmType.LosMframe";
        private const string E1Ts16Ais = "E1AlarmType.Ts16Ais";

        private const string E2Ais = "E2AlarmType.Ais";
        private const string E2Rai = "E2AlarmType.Rai";
        private const string E2Lof = "E2AlarmType.Lof";

        private const string E3Ais = "E3AlarmType.Ais";
        private const string E3Rai = "E3AlarmType.Rai";
        private const string E3Lof = "E3AlarmType.Lof";

        private const string E4Ais = "E4AlarmType.Ais";
        private const string E4Rai = "E4AlarmType.Rai";
        private const string E4Lof = "E4AlarmType.Lof";

        /// <summary>
        /// These two keys are registered only when ManageInterface is true, and their translations
        /// carry no level caption.
        /// </summary>
        private const string ElectricalErrorCv = "ElectricalErrorTypeRx.Cv";
        private const string ElectricalErrorExz = "ElectricalErrorTypeRx.Exz";

        /// <summary>
        /// Whether the last usable interface setup maps a DSn hierarchy; it starts false, so until
        /// such a setup arrives ElectricalErrorCv yields the code-violation text rather than the
        /// bipolar-violation text.
        /// </summary>
        private bool m_isDsn;

        #endregion

        /// <summary>
        /// Read only by RegisterAsTranslator during connect, so it has to be set before models
        /// connect; changing it afterwards neither adds nor removes the electrical keys.
        /// </summary>
        public bool ManageInterface { private get; set; }
        public DbDsnPdhGlobalizationProcessor(IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager)
        {
        }

        protected override void OnApplicationDisconnectModels()
        {
            // Unregisters every key this instance added, then drops the processor reference; the
            // next connect assigns it again before registering.
            DbApplicationGlobalizationOperation.RemoveAll(this);
            DbApplicationGlobalizationOperation = null;
        }

        protected override void OnApplicationConnectModels(IDbDsnPdhGlobalizationDependenciesModelProvider modelProvider)
        {
            // Stored first because RegisterAsTranslator, at the end of this method, adds the keys
            // through it.
            DbApplicationGlobalizationOperation = modelProvider.DbApplicationGlobalizationOperation;

            // Subscribes OnInterfaceSetupChanged to the DSn/PDH setup model with instant delivery,
            // which is how m_isDsn follows setup changes.
            ModelDistributionOrder.Add(Distribution.Of(modelProvider.DsnPdhSetupID).To(OnInterfaceSetupChanged).At(DeliveryRate.Instant));

            // Captions are chosen once per connect from this flag, so a change in capability only
            // shows after a reconnect. Both branches set the same fourteen properties, each from a
            // different resource set.
            if (modelProvider.DsnPdhCapabilities.IsEuropeanStandardEnabled)
            {
                E4Caption = LanguageResources.E4EuropeanCaption;
                E3Caption = LanguageResources.E3EuropeanCaption;
                E2Caption = LanguageResources.E2EuropeanCaption;
                E1Caption = LanguageResources.E1EuropeanCaption;

                Ds3Caption = LanguageResources.Ds3EuropeanCaption;
                Ds1Caption = LanguageResources.Ds1EuropeanCaption;

                E4E3E2E1Caption = LanguageResources.DsnPdhMappingEuropean_E4E3E2E1;
                E4E3E2Caption = LanguageResources.DsnPdhMappingEuropean_E4E3E2;
                E4E3Caption = LanguageResources.DsnPdhMappingEuropean_E4E3;
                E3E2E1Caption = LanguageResources.DsnPdhMappingEuropean_E3E2E1;
                E3E2Caption = LanguageResources.DsnPdhMappingEuropean_E3E2;
                E2E1Caption = LanguageResources.DsnPdhMappingEuropean_E2E1;

                Ds3Ds1Caption = LanguageResources.DsnPdhMappingEuropean_Ds3Ds1;
                Ds3E1Caption = LanguageResources.DsnPdhMappingEuropean_Ds3E1;
            }
            else
            {
                E4Caption = LanguageResources.E4Caption;
                E3Caption = LanguageResources.E3Caption;
                E2Caption = LanguageResources.E2Caption;
                E1Caption = LanguageResources.E1Caption;

                Ds3Caption = LanguageResources.Ds3Caption;
                Ds1Caption = LanguageResources.Ds1Caption;

                E4E3E2E1Caption = LanguageResources.DsnPdhMapping_E4E3E2E1;
                E4E3E2Caption = LanguageResources.DsnPdhMapping_E4E3E2;
                E4E3Caption = LanguageResources.DsnPdhMapping_E4E3;
                E3E2E1Caption = LanguageResources.DsnPdhMapping_E3E2E1;
                E3E2Caption = LanguageResources.DsnPdhMapping_E3E2;
                E2E1Caption = LanguageResources.DsnPdhMapping_E2E1;

                Ds3Ds1Caption = LanguageResources.DsnPdhMapping_Ds3Ds1;
                Ds3E1Caption = LanguageResources.DsnPdhMapping_Ds3E1;
            }

            // Runs last so every caption is already set when a key can first be translated.
            RegisterAsTranslator();
        }

        private void OnInterfaceSetupChanged(IModelID modelID, IDbObject model)
        {
            // The as-cast turns any model that isn't an IDbDsnPdhSetup into null, which is then
            // passed to the guard.
            IDbDsnPdhSetup dsnPdhSetup = model as IDbDsnPdhSetup;
            Guard.ThrowIfParamNull(dsnPdhSetup, "dsnPdhSetup");

            // Only a mapping in Readonly or Editable state is read; any other state leaves m_isDsn
            // at its previous value.
            if (dsnPdhSetup.Mapping.State == DataState.Readonly || dsnPdhSetup.Mapping.State == DataState.Editable)
            {
                this.m_isDsn = DsnPdhUtil.IsDsn(dsnPdhSetup.Mapping.Value);
            }
        }

        private void RegisterAsTranslator()
        {
            // Adds all thirty-four error and alarm keys for DS1, DS3 and E1 to E4 in one call,
            // with this instance as their translator.
            DbApplicationGlobalizationOperation.Add(this
                                                    , Ds1Fbit
                                                    , Ds1Crc6

                                                    , Ds3Cbit
                                                    , Ds3Fbit
                                                    , Ds3Pbit
                                                    , Ds3Febe

                                                    , E1Ebit
                                                    , E1Crc4
                                                    , E1Fas

                                                    , E2Fas

                                                    , E3Fas

                                                    , E4Fas

                                                    , Ds1Ais
                                                    , Ds1Rai
                                                    , Ds1Oof

                                                    , Ds3Ais
                                                    , Ds3Rdi
                                                    , Ds3Idle
                                                    , Ds3Oof

                                                    , E1Ais
                                                    , E1Rai
                                                    , E1Lof
                                                    , E1RaiMf
                                                    , E1LosMf
                                                    , E1Ts16Ais

                                                    , E2Ais
                                                    , E2Rai
                                                    , E2Lof

                                                    , E3Ais
                                                    , E3Rai
                                                    , E3Lof

                                                    , E4Ais
                                                    , E4Rai
                                                    , E4Lof);

            if (ManageInterface)
            {
                // A separate Add for the electrical keys, so they exist only when the interface is
                // managed.
                DbApplicationGlobalizationOperation.Add(this
                                                        , ElectricalErrorCv
                                                        , ElectricalErrorExz);
            }
        }

        /// <summary>
        /// Maps a registered key to its display text. Most cases return at once; only Ds1Fbit fills
        /// format, arg0 and arg1 and breaks to the final String.Format, and it is also the only
        /// case that honours UseShortString.
        /// </summary>
        public string Translate(TranslationInformation translationInformation)
        {
            string format;
            string arg0;
            string arg1;

            switch (translationInformation.Key)
            {
                // Example: with UseShortString true, Ds1Caption "X" and a short FBit text "Y" give
                // "X-Y"; with it false the full FBit text takes the place of "Y".
                case Ds1Fbit: format = DsnPdhErrorAlarmFormat; arg0 = Ds1Caption; arg1 = translationInformation.UseShortString ? LanguageResources.Ds1ErrorFBitShort : LanguageResources.Ds1ErrorFBit; break;
                case Ds1Crc6: return String.Format(DsnPdhErrorAlarmFormat, Ds1Caption, LanguageResources.Ds1ErrorCrc6);

                case Ds3Cbit: return String.Format(DsnPdhErrorAlarmFormat, Ds3Caption, LanguageResources.Ds3ErrorCpBit);
                case Ds3Fbit: return String.Format(DsnPdhErrorAlarmFormat, Ds3Caption, LanguageResources.Ds3ErrorFBit);
                case Ds3Pbit: return String.Format(DsnPdhErrorAlarmFormat, Ds3Caption, LanguageResources.Ds3ErrorPBit);
                case Ds3Febe: return String.Format(DsnPdhErrorAlarmFormat, Ds3Caption, LanguageResources.Ds3ErrorFebe);

                case E1Ebit: return String.Format(DsnPdhErrorAlarmFormat, E1Caption, LanguageResources.E1ErrorEBit);
                case E1Crc4: return String.Format(DsnPdhErrorAlarmFormat, E1Caption, LanguageResources.E1ErrorCrc4);
                // The E1 to E4 FAS errors share the one ErrorFas text and differ only in caption.
                case E1Fas: return String.Format(DsnPdhErrorAlarmFormat, E1Caption, LanguageResources.ErrorFas);

                case E2Fas: return String.Format(DsnPdhErrorAlarmFormat, E2Caption, LanguageResources.ErrorFas);

                case E3Fas: return String.Format(DsnPdhErrorAlarmFormat, E3Caption, LanguageResources.ErrorFas);

                case E4Fas: return String.Format(DsnPdhErrorAlarmFormat, E4Caption, LanguageResources.ErrorFas);

                case ElectricalErrorExz: return LanguageResources.ElectricalErrorExz;
                // A DSn mapping shows the bipolar-violation resource and any other mapping the
                // code-violation one, based on m_isDsn as of the last setup delivery.
                case ElectricalErrorCv: return (m_isDsn) ? LanguageResources.ElectricalErrorBpv : LanguageResources.ElectricalErrorCv;

                // The generic AIS, RAI, OOF and LOF texts are shared across levels, while DS3 RDI
                // and Idle and the E1 multiframe and TS16 alarms have their own resources.
                case Ds1Ais: return String.Format(DsnPdhErrorAlarmFormat, Ds1Caption, LanguageResources.AlarmAis);
                case Ds1Rai: return String.Format(DsnPdhErrorAlarmFormat, Ds1Caption, LanguageResources.AlarmRai);
                case Ds1Oof: return String.Format(DsnPdhErrorAlarmFormat, Ds1Caption, LanguageResources.AlarmOof);

                case Ds3Ais: return String.Format(DsnPdhErrorAlarmFormat, Ds3Caption, LanguageResources.AlarmAis);
                case Ds3Rdi: return String.Format(DsnPdhErrorAlarmFormat, Ds3Caption, LanguageResources.Ds3AlarmRdi);
                case Ds3Idle: return String.Format(DsnPdhErrorAlarmFormat, Ds3Caption, LanguageResources.Ds3AlarmIdle);
                case Ds3Oof: return String.Format(DsnPdhErrorAlarmFormat, Ds3Caption, LanguageResources.AlarmOof);

                case E1Ais: return String.Format(DsnPdhErrorAlarmFormat, E1Caption, LanguageResources.AlarmAis);
                case E1Rai: return String.Format(DsnPdhErrorAlarmFormat, E1Caption, LanguageResources.AlarmRai);
                case E1Lof: return String.Format(DsnPdhErrorAlarmFormat, E1Caption, LanguageResources.AlarmLof);
                case E1RaiMf: return String.Format(DsnPdhErrorAlarmFormat, E1Caption, LanguageResources.E1AlarmRaiMf);
                case E1LosMf: return String.Format(DsnPdhErrorAlarmFormat, E1Caption, LanguageResources.E1AlarmLosMf);
                case E1Ts16Ais: return String.Format(DsnPdhErrorAlarmFormat, E1Caption, LanguageResources.E1AlarmTs16Ais);

                case E2Ais: return String.Format(DsnPdhErrorAlarmFormat, E2Caption, LanguageResources.AlarmAis);
                case E2Rai: return String.Format(DsnPdhErrorAlarmFormat, E2Caption, LanguageResources.AlarmRai);
                case E2Lof: return String.Format(DsnPdhErrorAlarmFormat, E2Caption, LanguageResources.AlarmLof);

                case E3Ais: return String.Format(DsnPdhErrorAlarmFormat, E3Caption, LanguageResources.AlarmAis);
                case E3Rai: return String.Format(DsnPdhErrorAlarmFormat, E3Caption, LanguageResources.AlarmRai);
                case E3Lof: return String.Format(DsnPdhErrorAlarmFormat, E3Caption, LanguageResources.AlarmLof);

                case E4Ais: return String.Format(DsnPdhErrorAlarmFormat, E4Caption, LanguageResources.AlarmAis);
                case E4Rai: return String.Format(DsnPdhErrorAlarmFormat, E4Caption, LanguageResources.AlarmRai);
                case E4Lof: return String.Format(DsnPdhErrorAlarmFormat, E4Caption, LanguageResources.AlarmLof);

                // Any key without a case goes to Guard.Throw; the return null only gives this path
                // a value.
                default: Guard.Throw(new ApplicationException("Unknown SonetSdh globalization key: " + translationInformation.Key)); return null;
            }

            // Reached only from the Ds1Fbit case.
            return String.Format(format, arg0, arg1);
        }

        /// <summary>
        /// Set only in OnApplicationConnectModels. Before the first connect they are null, and
        /// String.Format renders a null argument as empty, so a translation would then begin with
        /// "-".
        /// </summary>
        public string E4Caption { get; private set; }
        public string E3Caption { get; private set; }
        public string E2Caption { get; private set; }
        public string E1Caption { get; private set; }

        public string Ds3Caption { get; private set; }
        public string Ds1Caption { get; private set; }

        /// <summary>
        /// The mapping captions come from the same standard choice as the level captions, though
        /// Translate reads none of them.
        /// </summary>
        public string E4E3E2Caption { get; private set; }
        public string E3E2E1Caption { get; private set; }
        public string E3E2Caption { get; private set; }
        public string E2E1Caption { get; private set; }

        public string Ds3Ds1Caption { get; private set; }
        public string Ds3E1Caption { get; private set; }

        public string E4E3Caption { get; private set; }
        public string E4E3E2E1Caption { get; private set; }

        /// <summary>
        /// Assigned at connect and cleared at disconnect; RegisterAsTranslator and the disconnect
        /// handler dereference it directly, so connect has to come first.
        /// </summary>
        private IDbApplicationGlobalizationProcessor DbApplicationGlobalizationOperation
        {
            get;
            set;
        }
    }
}
