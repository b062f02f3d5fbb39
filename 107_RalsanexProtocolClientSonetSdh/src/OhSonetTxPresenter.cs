/*
 * Edits the transmitted SONET overhead bytes, one button per byte, for the high-order path, the
 * low-order path and the section and line overheads of one chosen timeslot.
 * OnRegisterViewItemPresenter fills four dictionaries of byte presenters keyed by byte id.
 * OnApplicationConnectModels subscribes handlers to the settings and path models and stores the
 * per-timeslot section and line model ids. OhSettingsHandler moves the section and line
 * subscriptions when the timeslot changes, and the injection handlers push each byte's current and
 * default value into its presenter with a callback. That callback parses the edited hex text and
 * writes it to the matching injection control, so the dictionaries must be filled before any
 * injection model is delivered.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;


namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Holds CurrentTimeslot as the shared selection state: it picks which section and line models
    /// are subscribed, which control list entry receives edits, and which byte labels are shown.
    /// </summary>
    public class OhSonetTxPresenter : OhBaseTxPresenter
    {
        /// <summary>
        /// The base class receives the view, model provider and factories; layoutParam is kept only
        /// here and supplies the transmit rate and low-order type used for timeslot range, labels
        /// and reset.
        /// </summary>
        public OhSonetTxPresenter(IOhSonetTxView view,
            IOhSonetTxModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager, 
            IViewItemPresenterFactory viewItemPresenterFactory,
            IOhSonetSdhControlTxLayoutParam layoutParam)
            : base(view, modelProvider,
            modelDistributionManager, viewItemPresenterFactory)
        {
            // The three references checked here are dereferenced later without further null
            // checks, so they are validated before anything is stored.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            this.View = view;
            this.ModelProvider = modelProvider;
            this.LayoutParam = layoutParam;
            // One keyboard factory instance is shared by every byte presenter registered in the
            // helper methods below.
            this.VirtualKeyboardFactory = new VirtualKeyboardFactory();
        }

        


        #region IApplicationConnectionORMImplementation
        [CoverageExclude]
        protected override void OnApplicationConnectView()
        {
            // Sets the byte labels from the current CurrentTimeslot value, so the view shows names
            // even before a settings model arrives and picks a timeslot.
            LoadDynamicByteNameStrings();
        }

        [CoverageExclude]
        protected override void OnApplicationConnectModels()
        {
            // Settings and high-order path models are always subscribed; the section and line
            // models are not subscribed here because they depend on the timeslot the settings
            // model reports.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.OhSettingsID).To(OhSettingsHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.HopOhInjectionID).To(BasePathOhInjectionHandler).At(DeliveryRate.Instant));
            // A null low-order id means there is no low-order path for this configuration, so its
            // handler is never attached and its part of the view is hidden.
            if(ModelProvider.LopOhInjectionID != null)
            {
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopOhInjectionID).To(LopOhInjectionHandler).At(DeliveryRate.Instant));
                View.LopVisible = true;
            }
            else 
            {
                View.LopVisible = false;
            }
            
            // These lists hold one model id per timeslot and are indexed by timeslot minus one;
            // OhSettingsHandler reads them, so they must be set before the first settings
            // delivery.
            m_sectionOhInjectionList = ModelProvider.RsOhInjectionID;
            m_lineOhInjectionList = ModelProvider.MsOhInjectionID;

            // The section and line controls are also per-timeslot lists, while the low-order and
            // high-order controls are single objects shared by all timeslots.
            RsSectionOhInjectionCtrl = ModelProvider.RsOhInjectionOperation;
            MsLineOhInjectionCtrl = ModelProvider.MsOhInjectionOperation;
            LpOhInjectionCtrl = ModelProvider.LopOhInjectionOperation;
            BasePathOhInjectionCtrl = ModelProvider.HopOhInjectionOperation;
        }

        [CoverageExclude]
        protected override void OnApplicationDisconnectView()
        {
        }

        [CoverageExclude]
        protected override void OnApplicationDisconnectModels()
        {
        }
        #endregion

        #region internal members

        /// <summary>
        /// Builds the timeslot field, the reset button and one button presenter per overhead byte,
        /// registering each with the base so it takes part in view item management.
        /// </summary>
        protected override void OnRegisterViewItemPresenter()
        {
            // The timeslot field starts with a step and initial value of 1 and uses a custom text
            // input manager that turns the model's valid range into keyboard limits.
            m_timeslotPresenter = ViewItemPresenterFactory.CreateDbDataIntIncrementalTextViewItemPresenter(View.Timeslot, OnTimeslotChanged, new ValueTranslatorDecimal(MaskStrings.ThreeDigitsMask), 1, 1, LanguageResources.STS1Timeslot, CreateSts1TimeslotTextInputManager);
            m_resetButtonPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.ResetButton, OnResetOhBytes);

            RegisterViewItemPresenter(m_resetButtonPresenter);
            RegisterViewItemPresenter(m_timeslotPresenter);
            // Each call adds to a dictionary, so every byte id may be registered only once; a
            // repeated id would make Dictionary.Add throw.
            RegisterHopBytePresenter(PathOverheadByteId.B3, View.HopB3);
            RegisterHopBytePresenter(PathOverheadByteId.C2, View.HopC2);
            RegisterHopBytePresenter(PathOverheadByteId.F2, View.HopF2);
            RegisterHopBytePresenter(PathOverheadByteId.G1, View.HopG1);
            RegisterHopBytePresenter(PathOverheadByteId.H4, View.HopH4);
            RegisterHopBytePresenter(PathOverheadByteId.J1, View.HopJ1);
            RegisterHopBytePresenter(PathOverheadByteId.N1, View.HopN1);
            // The view buttons labelled Z3 and Z4 are bound to the F3 and K3 byte ids, so edits on
            // those buttons go to F3 and K3 in the model.
            RegisterHopBytePresenter(PathOverheadByteId.F3, View.HopZ3);
            RegisterHopBytePresenter(PathOverheadByteId.K3, View.HopZ4);

            RegisterLopBytePresenter(LowPathOverheadByteId.V5, View.LopV5);
            RegisterLopBytePresenter(LowPathOverheadByteId.J2, View.LopJ2);
            // Likewise the Z6 and Z7 buttons carry the N2 and K4 byte ids.
            RegisterLopBytePresenter(LowPathOverheadByteId.N2, View.LopZ6);
            RegisterLopBytePresenter(LowPathOverheadByteId.K4, View.LopZ7);

            // Section bytes are edited per timeslot; the J0Z0 button and several others get their
            // label from LoadDynamicByteNameStrings depending on the timeslot.
            RegisterRsBytePresenter(RsOverheadByteId.A1, View.SectionA1);
            RegisterRsBytePresenter(RsOverheadByteId.A2, View.SectionA2);
            RegisterRsBytePresenter(RsOverheadByteId.J0Z0, View.SectionJ0Z0);
            RegisterRsBytePresenter(RsOverheadByteId.B1, View.SectionB1);
            RegisterRsBytePresenter(RsOverheadByteId.E1, View.SectionE1);
            RegisterRsBytePresenter(RsOverheadByteId.F1, View.SectionF1);
            RegisterRsBytePresenter(RsOverheadByteId.D1, View.SectionD1);
            RegisterRsBytePresenter(RsOverheadByteId.D2, View.SectionD2);
            RegisterRsBytePresenter(RsOverheadByteId.D3, View.SectionD3);

            // Line bytes are edited per timeslot too, except that H1 and S1Z1 on timeslot 1 are
            // routed to special handlers in ConfigureLineByte.
            RegisterMsBytePresenter(MsOverheadByteId.H1, View.LineH1);
            RegisterMsBytePresenter(MsOverheadByteId.H2, View.LineH2);
            RegisterMsBytePresenter(MsOverheadByteId.H3, View.LineH3);
            RegisterMsBytePresenter(MsOverheadByteId.B2, View.LineB2);
            RegisterMsBytePresenter(MsOverheadByteId.K1, View.LineK1);
            RegisterMsBytePresenter(MsOverheadByteId.K2, View.LineK2);
            RegisterMsBytePresenter(MsOverheadByteId.D4, View.LineD4);
            RegisterMsBytePresenter(MsOverheadByteId.D5, View.LineD5);
            RegisterMsBytePresenter(MsOverheadByteId.D6, View.LineD6);
            RegisterMsBytePresenter(MsOverheadByteId.D7, View.LineD7);
            RegisterMsBytePresenter(MsOverheadByteId.D8, View.LineD8);
            RegisterMsBytePresenter(MsOverheadByteId.D9, View.LineD9);
            RegisterMsBytePresenter(MsOverheadByteId.D10, View.LineD10);
            RegisterMsBytePresenter(MsOverheadByteId.D11, View.LineD11);
            RegisterMsBytePresenter(MsOverheadByteId.D12, View.LineD12);
            RegisterMsBytePresenter(MsOverheadByteId.S1Z1, View.LineS1Z1);
            RegisterMsBytePresenter(MsOverheadByteId.M0M1Z2, View.LineM0M1Z2);
            RegisterMsBytePresenter(MsOverheadByteId.E2, View.LineE2);
        }

        /// <summary>
        /// Handles each settings delivery; non-settings objects are ignored, and the body keeps the
        /// timeslot range, the timeslot field and the section and line subscriptions in step with
        /// the model.
        /// </summary>
        private void OhSettingsHandler(IModelID modelID, IDbObject dataModel)
        {
            var model = dataModel as IDbOhSettings;
            if (model != null)
            {
                // Runs once per presenter instance: on the first settings model the timeslot range
                // is checked against the transmit rate and reconfigured only if its maximum
                // differs.
                if(!m_timeslotInitialized)
                {
                    m_timeslotInitialized = true;
                    //This code sets the valid timeslot range, 
                    //without hardcoding rate types elsewhere.
                    uint nbTimeslots = SonetSdhUtil.NbSts1Stm0Timeslots(LayoutParam.RateTypeTx);
                    // Example: if the rate gives 3 timeslots and the model reports a maximum of
                    // 12, the range is set to 1..3; a matching maximum causes no write.
                    if(model.TxTimeslot.Max != nbTimeslots)
                    {
                        ModelProvider.OhSettingsOperation.ConfigureTxTimeslot(1, (int)nbTimeslots);
                    }
                }
                
                // The field is refreshed on every delivery, even when the timeslot itself has not
                // changed.
                m_timeslotPresenter.SetDbData(model.TxTimeslot);
                // Subscriptions move only when the timeslot is editable and differs from the one
                // already tracked, so repeated deliveries of the same value do nothing here.
                if(model.TxTimeslot.State == DataState.Editable && model.TxTimeslot.Value != CurrentTimeslot)
                {
                    // A CurrentTimeslot of -1 is treated as no earlier subscription, so nothing is
                    // removed on the first switch.
                    if(CurrentTimeslot != -1)
                    {
                        ModelDistributionOrder.Remove(m_sectionOhInjectionList[CurrentTimeslot - 1]);
                        ModelDistributionOrder.Remove(m_lineOhInjectionList[CurrentTimeslot - 1]);
                    }
                    CurrentTimeslot = model.TxTimeslot.Value;
                    // Example: moving from timeslot 2 to 5 removes the ids at index 1 and adds the
                    // ids at index 4 of each list; a value outside 1..list length would make the
                    // list indexer throw.
                    ModelDistributionOrder.Add(Distribution.Of(m_sectionOhInjectionList[CurrentTimeslot - 1]).To(RsOhInjectionHandler).At(DeliveryRate.Instant));
                    ModelDistributionOrder.Add(Distribution.Of(m_lineOhInjectionList[CurrentTimeslot - 1]).To(MsOhInjectionHandler).At(DeliveryRate.Instant));
                    // The removals and additions above take effect only after this call.
                    ModelDistributionOrder.ApplyOrderModifications();

                    // Labels are rebuilt after the new timeslot is stored because they depend on
                    // CurrentTimeslot and the rate.
                    LoadDynamicByteNameStrings();
                }
            }
        }

        /// <summary>
        /// Feeds the high-order path byte buttons; any object that is not a base path injection,
        /// including null, is ignored.
        /// </summary>
        private void BasePathOhInjectionHandler(IModelID modelID, IDbObject dataModel)
        {
            var ohInjection = dataModel as IDbBasePathOhInjection;
            if (ohInjection != null)
            {
                ConfigureHopByte(ohInjection);
            }
        }

        /// <summary>
        /// Feeds the low-order path byte buttons and is only called when a low-order id was
        /// subscribed at connect time.
        /// </summary>
        private void LopOhInjectionHandler(IModelID modelID, IDbObject dataModel)
        {
            var ohInjection = dataModel as IDbLpOhInjection;
            if (ohInjection != null)
            {
                ConfigureLopByte(ohInjection);
            }
        }

        /// <summary>
        /// Feeds the section byte buttons from the model of the currently subscribed timeslot.
        /// </summary>
        private void RsOhInjectionHandler(IModelID modelID, IDbObject dataModel)
        {
            var ohInjection = dataModel as IDbRsOhInjection;
            if (ohInjection != null)
            {
                ConfigureSectionByte(ohInjection);
            }
        }

        /// <summary>
        /// Feeds the line byte buttons from the model of the currently subscribed timeslot.
        /// </summary>
        private void MsOhInjectionHandler(IModelID modelID, IDbObject dataModel)
        {
            var ohInjection = dataModel as IDbMsOhInjection;
            if (ohInjection != null)
            {
                ConfigureLineByte(ohInjection);
            }
        }

        /// <summary>
        /// Writes the value typed into the timeslot field to the settings model; the subscription
        /// change happens later, when the updated settings come back through OhSettingsHandler.
        /// </summary>
        private void OnTimeslotChanged(int value)
        {
            ModelProvider.OhSettingsOperation.SetTxTimeslot(value);
        }

        /// <summary>
        /// Restores every byte group to its defaults; the low-order group is reset only when a
        /// low-order type is configured, matching the optional low-order subscription.
        /// </summary>
        private void OnResetOhBytes()
        {
            ModelProvider.HopOhGroupInjectionOperation.ResetAllOhByteValuesToDefault();
            if (LayoutParam.LoTypeTx != LoType.None)
            {
                ModelProvider.LopOhGroupInjectionOperation.ResetAllOhByteValuesToDefault();
            }
            ModelProvider.RsOhGroupInjectionOperation.ResetAllOhByteValuesToDefault();
            ModelProvider.MsOhGroupInjectionOperation.ResetAllOhByteValuesToDefault();
        }

        /// <summary>
        /// Parses the edited text as hexadecimal, for example "1F" becomes 31, and writes it to the
        /// single high-order control; non-hex or values above FF make Convert throw.
        /// </summary>
        private void OnExecuteHopByteGenericOperation(PathOverheadByteId id, string value)
        {
            BasePathOhInjectionCtrl.SetOverheadByteValue(id, Convert.ToByte(value, 16));
        }

        /// <summary>
        /// Same hex parsing as the high-order path, written to the single low-order control.
        /// </summary>
        private void OnExecuteLopByteGenericOperation(LowPathOverheadByteId id, string value)
        {
            LpOhInjectionCtrl.SetOverheadByteValue(id, Convert.ToByte(value, 16));
        }

        /// <summary>
        /// Turns the edited H1 value into SS bits instead of a raw byte; ConfigureLineByte maps the
        /// bits back to the same values for display.
        /// </summary>
        private void OnExecuteH1Operation(MsOverheadByteId id, string value)
        {
            var contents = Convert.ToByte(value, 16);
            // Only 0, 4, 8 and 12 are mapped; for example "08" parses to 8 and sets the bits to
            // _10, while any other value leaves the bits unchanged. The write always goes to the
            // control at index 0, whatever timeslot is selected.
            switch (contents)
            {
                case 0:
                    //Reserved for national use (unspecified)
                    MsLineOhInjectionCtrl[0].SsBits = SsBits._00;
                    break;
                case 4:
                    //ITU-T specified - reserved (See Note T1.411 placed the ITU T Standard here as well)
                    MsLineOhInjectionCtrl[0].SsBits = SsBits._01;
                    break;
                case 8:
                    //ITU-T specified - reserved (See Note ANSI T1.411 placed the ANSI standard here as well)
                    MsLineOhInjectionCtrl[0].SsBits = SsBits._10;
                    break;
                case 12:
                    //Not synchronized- Legacy equipment
                    MsLineOhInjectionCtrl[0].SsBits = SsBits._11;
                    break;
            }
        }

        /// <summary>
        /// Splits a two-character hex string into two nibbles: the first sets the S1 bits and the
        /// second selects a sync status message from the Sonet list by index.
        /// </summary>
        private void OnExecuteS1Operation(MsOverheadByteId id, string value)
        {
            var listReferenceSyncStatusMessage = new ValidListReferenceSyncStatusMessage(SonetSdhMode.Sonet);
            
            // Example: "2F" gives S1 bits 2 from "2" and index 15 from "F"; a string shorter than
            // two characters makes Substring throw. Both writes go to the control at index 0.
            MsLineOhInjectionCtrl[0].S1Bits = Convert.ToByte(value.Substring(0,1), 16);
            MsLineOhInjectionCtrl[0].SyncStatusMessage = listReferenceSyncStatusMessage.GetEnumFromIndex(Convert.ToByte(value.Substring(1,1),16));
        }

        /// <summary>
        /// Writes the parsed byte into the section control of the current timeslot, so timeslot 3
        /// writes to index 2.
        /// </summary>
        private void OnExecuteRsByteGenericOperation(RsOverheadByteId id, string value)
        {
            RsSectionOhInjectionCtrl[CurrentTimeslot - 1].SetOverheadByteValue(id, Convert.ToByte(value, 16));
        }

        private void OnExecuteMsByteGenericOperation(MsOverheadByteId id, string value)
        {
            // Line bytes other than the special H1 and S1 cases go to the control of the current
            // timeslot in the same way.
            MsLineOhInjectionCtrl[CurrentTimeslot - 1].SetOverheadByteValue(id, Convert.ToByte(value, 16));
        }

        /// <summary>
        /// Converts the decimal range from the model into unsigned limits for a new keyboard
        /// factory's timeslot input manager; a negative bound would make Convert.ToUInt32 throw.
        /// </summary>
        private ITextInputManager CreateSts1TimeslotTextInputManager(MaskValueTranslator<decimal> valueTranslator, DbDataValidRange<decimal> dbDataValidRange, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
        {
            var textInputTypeFactory = new VirtualKeyboardFactory();
            return textInputTypeFactory.CreateSts1TimeslotTextInputManager(
                Convert.ToUInt32(dbDataValidRange.Min),
                Convert.ToUInt32(dbDataValidRange.Max), 
                textInputValueLabel, 
                textInputValidationMethod);
        }

        #region helper methods

        /// <summary>
        /// The four Register methods differ only in byte id type and dictionary: each creates a
        /// Sonet-mode byte presenter with the shared keyboard factory, stores it by id for the
        /// Configure methods, then registers it with the base.
        /// </summary>
        private void RegisterHopBytePresenter(PathOverheadByteId id, IOhByteButtonViewItem viewItem)
        {
            // The stored presenter is looked up again for registration, so the dictionary entry
            // and the registered presenter are the same object.
            m_hopBytePresenters.Add(id, ViewItemPresenterFactory.CreateOhByteButtonViewItemPresenter<PathOverheadByteId>(id, viewItem, ViewItemPresenterFactory.DataStateManagementHelper, VirtualKeyboardFactory, SonetSdhMode.Sonet));
            RegisterViewItemPresenter(m_hopBytePresenters[id]);
        }

        private void RegisterLopBytePresenter(LowPathOverheadByteId id, IOhByteButtonViewItem viewItem)
        {
            m_lopBytePresenters.Add(id, ViewItemPresenterFactory.CreateOhByteButtonViewItemPresenter<LowPathOverheadByteId>(id, viewItem, ViewItemPresenterFactory.DataStateManagementHelper, VirtualKeyboardFactory, SonetSdhMode.Sonet));
            RegisterViewItemPresenter(m_lopBytePresenters[id]);
        }

        private void RegisterRsBytePresenter(RsOverheadByteId id, IOhByteButtonViewItem viewItem)
        {
            m_rsBytePresenters.Add(id, ViewItemPresenterFactory.CreateOhByteButtonViewItemPresenter<RsOverheadByteId>(id, viewItem, ViewItemPresenterFactory.DataStateManagementHelper, VirtualKeyboardFactory, SonetSdhMode.Sonet));
            RegisterViewItemPresenter(m_rsBytePresenters[id]);
        }

        private void RegisterMsBytePresenter(MsOverheadByteId id, IOhByteButtonViewItem viewItem)
        {
            m_msBytePresenters.Add(id, ViewItemPresenterFactory.CreateOhByteButtonViewItemPresenter<MsOverheadByteId>(id, viewItem, ViewItemPresenterFactory.DataStateManagementHelper, VirtualKeyboardFactory, SonetSdhMode.Sonet));
            RegisterViewItemPresenter(m_msBytePresenters[id]);
        }

        /// <summary>
        /// Relabels the buttons whose byte meaning depends on the timeslot and the transmit rate;
        /// it is called on view connect and after every timeslot switch.
        /// </summary>
        private void LoadDynamicByteNameStrings()
        {
            var dashByteName = LanguageResources.Dash;
            // Only timeslot 1 shows J0; every other value, including -1, shows Z0.
            View.SectionJ0Z0.ByteName = CurrentTimeslot == 1 ? LanguageResources.J0 : LanguageResources.Z0;
            // Timeslots above 1 show a dash for the section and line bytes that carry no named
            // function there and Z1 for S1Z1; any value up to 1 takes the standard-name branch.
            if (CurrentTimeslot > 1)
            {//Z bytes for non-first timeslots
                View.SectionD3.ByteName = dashByteName;
                View.SectionD2.ByteName = dashByteName;
                View.SectionD1.ByteName = dashByteName;
                View.SectionF1.ByteName = dashByteName;
                View.SectionE1.ByteName = dashByteName;
                View.SectionB1.ByteName = dashByteName;
                View.LineK1.ByteName = dashByteName;
                View.LineK2.ByteName = dashByteName;
                View.LineD4.ByteName = dashByteName;
                View.LineD5.ByteName = dashByteName;
                View.LineD6.ByteName = dashByteName;
                View.LineD7.ByteName = dashByteName;
                View.LineD8.ByteName = dashByteName;
                View.LineD9.ByteName = dashByteName;
                View.LineD10.ByteName = dashByteName;
                View.LineD11.ByteName = dashByteName;
                View.LineD12.ByteName = dashByteName;
                View.LineE2.ByteName = dashByteName;
                View.LineS1Z1.ByteName = LanguageResources.Z1;
            }
            else
            {//J byte for 1st timeslot
                View.SectionD3.ByteName = LanguageResources.D3;
                View.SectionD2.ByteName = LanguageResources.D2;
                View.SectionD1.ByteName = LanguageResources.D1;
                View.SectionF1.ByteName = LanguageResources.F1;
                View.SectionE1.ByteName = LanguageResources.E1;
                View.SectionB1.ByteName = LanguageResources.B1;
                View.LineK1.ByteName = LanguageResources.K1;
                View.LineK2.ByteName = LanguageResources.K2;
                View.LineD4.ByteName = LanguageResources.D4;
                View.LineD5.ByteName = LanguageResources.D5;
                View.LineD6.ByteName = LanguageResources.D6;
                View.LineD7.ByteName = LanguageResources.D7;
                View.LineD8.ByteName = LanguageResources.D8;
                View.LineD9.ByteName = LanguageResources.D9;
                View.LineD10.ByteName = LanguageResources.D10;
                View.LineD11.ByteName = LanguageResources.D11;
                View.LineD12.ByteName = LanguageResources.D12;
                View.LineE2.ByteName = LanguageResources.E2;
                View.LineS1Z1.ByteName = LanguageResources.S1;
            }
            // The dash stays only for rates not listed in the switch below; every listed rate
            // overwrites it.
            View.LineM0M1Z2.ByteName = dashByteName;
            // Picks the M0M1Z2 label from the rate and timeslot, for example Stm16 at timeslot 4
            // shows M0, at timeslot 7 shows M1 and elsewhere Z2.
            switch (LayoutParam.RateTypeTx)
            {
                // For Stm1, timeslot 3 shows M1 and the others show Z2.
                case RateType.Stm1:
                    if (CurrentTimeslot == 3)
                    {
                        View.LineM0M1Z2.ByteName = LanguageResources.M1;
                    }
                    else
                    {
                        View.LineM0M1Z2.ByteName = LanguageResources.Z2;
                    }
                    break;
                case RateType.Stm4:
                case RateType.Oc12:
                    if (CurrentTimeslot == 7)
                    {
                        View.LineM0M1Z2.ByteName = LanguageResources.M1;
                    }
                    else
                    {
                        View.LineM0M1Z2.ByteName = LanguageResources.Z2;
                    }
                    break;
                // Stm16 and Oc48 share the same mapping, as do Stm4 and Oc12 above.
                case RateType.Stm16:
                case RateType.Oc48:
                    if (CurrentTimeslot == 4)
                    {
                        View.LineM0M1Z2.ByteName = LanguageResources.M0;
                    }
                    else if (CurrentTimeslot == 7)
                    {
                        View.LineM0M1Z2.ByteName = LanguageResources.M1;
                    }
                    else
                    {
                        View.LineM0M1Z2.ByteName = LanguageResources.Z2;
                    }
                    break;
                // Stm0e shows M0 whatever the timeslot.
                case RateType.Stm0e:
                    View.LineM0M1Z2.ByteName = LanguageResources.M0;
                    break;
            }
        }

        /// <summary>
        /// Passes each high-order byte's current value, default value, display type and write
        /// callback to its presenter; every entry shares the same callback, which writes to the one
        /// high-order control.
        /// </summary>
        private void ConfigureHopByte(IDbBasePathOhInjection hopOhInjection)
        {
            m_hopBytePresenters[PathOverheadByteId.B3].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.B3],
                hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.B3],
                OhByteType.Generic,
                OnExecuteHopByteGenericOperation);
            m_hopBytePresenters[PathOverheadByteId.C2].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.C2],
                hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.C2],
                OhByteType.Generic,
                OnExecuteHopByteGenericOperation);
            m_hopBytePresenters[PathOverheadByteId.F2].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.F2],
                hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.F2],
                OhByteType.Generic,
                OnExecuteHopByteGenericOperation);
            // G1 is the only high-order byte given its own display type; the rest use the generic
            // editor.
            m_hopBytePresenters[PathOverheadByteId.G1].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.G1],
                hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.G1],
                OhByteType.G1,
                OnExecuteHopByteGenericOperation);
            m_hopBytePresenters[PathOverheadByteId.H4].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.H4],
                hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.H4],
                OhByteType.Generic,
                OnExecuteHopByteGenericOperation);
            m_hopBytePresenters[PathOverheadByteId.J1].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.J1],
                hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.J1],
                OhByteType.Generic,
                OnExecuteHopByteGenericOperation);
            m_hopBytePresenters[PathOverheadByteId.N1].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.N1],
                hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.N1],
                OhByteType.Generic,
                OnExecuteHopByteGenericOperation);
            m_hopBytePresenters[PathOverheadByteId.F3].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.F3],
                hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.F3],
                OhByteType.Generic,
                OnExecuteHopByteGenericOperation);
            m_hopBytePresenters[PathOverheadByteId.K3].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.K3],
                hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.K3],
                OhByteType.Generic,
                OnExecuteHopByteGenericOperation);
        }

        /// <summary>
        /// Same pattern for the low-order bytes; a byte id missing from either the presenter
        /// dictionary or the model's value maps would make the indexer throw.
        /// </summary>
        private void ConfigureLopByte(IDbLpOhInjection lopInjection)
        {
            // V5 gets its own display type; the other low-order bytes are generic.
            m_lopBytePresenters[LowPathOverheadByteId.V5].SetDbDataInfo(lopInjection.OverheadByteValues[LowPathOverheadByteId.V5],
                lopInjection.OverheadByteDefaultValues[LowPathOverheadByteId.V5],
                OhByteType.V5,
                OnExecuteLopByteGenericOperation);
            m_lopBytePresenters[LowPathOverheadByteId.J2].SetDbDataInfo(lopInjection.OverheadByteValues[LowPathOverheadByteId.J2],
                lopInjection.OverheadByteDefaultValues[LowPathOverheadByteId.J2],
                OhByteType.Generic,
                OnExecuteLopByteGenericOperation);
            m_lopBytePresenters[LowPathOverheadByteId.N2].SetDbDataInfo(lopInjection.OverheadByteValues[LowPathOverheadByteId.N2],
                lopInjection.OverheadByteDefaultValues[LowPathOverheadByteId.N2],
                OhByteType.Generic,
                OnExecuteLopByteGenericOperation);
            m_lopBytePresenters[LowPathOverheadByteId.K4].SetDbDataInfo(lopInjection.OverheadByteValues[LowPathOverheadByteId.K4],
                lopInjection.OverheadByteDefaultValues[LowPathOverheadByteId.K4],
                OhByteType.Generic,
                OnExecuteLopByteGenericOperation);
        }

        /// <summary>
        /// Every section byte is generic and writes through the callback that targets the current
        /// timeslot's section control.
        /// </summary>
        private void ConfigureSectionByte(IDbRsOhInjection rsOhInjection)
        {
            m_rsBytePresenters[RsOverheadByteId.A1].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.A1],
                rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.A1],
                OhByteType.Generic,
                OnExecuteRsByteGenericOperation);
            m_rsBytePresenters[RsOverheadByteId.A2].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.A2],
                rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.A2],
                OhByteType.Generic,
                OnExecuteRsByteGenericOperation);
            m_rsBytePresenters[RsOverheadByteId.J0Z0].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.J0Z0],
                rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.J0Z0],
                OhByteType.Generic,
                OnExecuteRsByteGenericOperation);
            m_rsBytePresenters[RsOverheadByteId.B1].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.B1],
                rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.B1],
                OhByteType.Generic,
                OnExecuteRsByteGenericOperation);
            m_rsBytePresenters[RsOverheadByteId.E1].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.E1],
                rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.E1],
                OhByteType.Generic,
                OnExecuteRsByteGenericOperation);
            m_rsBytePresenters[RsOverheadByteId.F1].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.F1],
                rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.F1],
                OhByteType.Generic,
                OnExecuteRsByteGenericOperation);
            m_rsBytePresenters[RsOverheadByteId.D1].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.D1],
                rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.D1],
                OhByteType.Generic,
                OnExecuteRsByteGenericOperation);
            m_rsBytePresenters[RsOverheadByteId.D2].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.D2],
                rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.D2],
                OhByteType.Generic,
                OnExecuteRsByteGenericOperation);
            m_rsBytePresenters[RsOverheadByteId.D3].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.D3],
                rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.D3],
                OhByteType.Generic,
                OnExecuteRsByteGenericOperation);
        }

        /// <summary>
        /// Most line bytes are passed through as they are, but H1 always, and S1Z1 on timeslot 1,
        /// are shown from a byte built here and bound to special write callbacks.
        /// </summary>
        private void ConfigureLineByte(IDbMsOhInjection msOhInjection)
        {
            //special override BEGIN
            var dbData = (IDbData<byte>)msOhInjection.OverheadByteValues[MsOverheadByteId.H1];
            // The displayed H1 is a new object rather than the model's H1 data, so edits and state
            // come from the SS bits field instead of the stored H1 byte.
            var computedByte = new DbData<byte>(dbData.Value);
            // Taking the SS bits state means H1 is editable exactly when the SS bits are,
            // regardless of the state of the stored H1 byte.
            computedByte.State = msOhInjection.SsBits.State;
            // Maps the bits to 0, 4, 8 or 12, the inverse of OnExecuteH1Operation; for example _11
            // shows 12. Any other value keeps the stored H1 value. The result is shown as an
            // H1-type button wired to OnExecuteH1Operation.
            switch (msOhInjection.SsBits.Value)
            {
                case SsBits._00:
                    computedByte.Value = 0;
                    break;
                case SsBits._01:
                    computedByte.Value = 4;
                    break;
                case SsBits._10:
                    computedByte.Value = 8;
                    break;
                case SsBits._11:
                    computedByte.Value = 12;
                    break;
            }
            //special override END


            m_msBytePresenters[MsOverheadByteId.H1].SetDbDataInfo(computedByte, //replaces Line H1 row 
                msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.H1],
                OhByteType.H1,
                OnExecuteH1Operation);
            m_msBytePresenters[MsOverheadByteId.H2].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.H2],
                msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.H2],
                OhByteType.Generic,
                OnExecuteMsByteGenericOperation);
            m_msBytePresenters[MsOverheadByteId.H3].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.H3],
                msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.H3],
                OhByteType.Generic,
                OnExecuteMsByteGenericOperation);
            m_msBytePresenters[MsOverheadByteId.B2].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.B2],
                msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.B2],
                OhByteType.Generic,
                OnExecuteMsByteGenericOperation);
            m_msBytePresenters[MsOverheadByteId.K1].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.K1],
                msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.K1],
                OhByteType.Generic,
                OnExecuteMsByteGenericOperation);
            m_msBytePresenters[MsOverheadByteId.K2].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.K2],
                msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.K2],
                OhByteType.Generic,
                OnExecuteMsByteGenericOperation);
            m_msBytePresenters[MsOverheadByteId.D4].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D4],
                msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D4],
                OhByteType.Generic,
                OnExecuteMsByteGenericOperation);
            m_msBytePresenters[MsOverheadByteId.D5].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D5],
                msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D5],
                OhByteType.Generic,
                OnExecuteMsByteGenericOperation);
            m_msBytePresenters[MsOverheadByteId.D6].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D6],
                msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D6],
                OhByteType.Generic,
                OnExecuteMsByteGenericOperation);
            m_msBytePresenters[MsOverheadByteId.D7].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D7],
                msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D7],
                OhByteType.Generic,
                OnExecuteMsByteGenericOperation);
            m_msBytePresenters[MsOverheadByteId.D8].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D8],
                msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D8],
                OhByteType.Generic,
                OnExecuteMsByteGenericOperation);
            m_msBytePresenters[MsOverheadByteId.D9].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D9],
                msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D9],
                OhByteType.Generic,
                OnExecuteMsByteGenericOperation);
            m_msBytePresenters[MsOverheadByteId.D10].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D10],
                msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D10],
                OhByteType.Generic,
                OnExecuteMsByteGenericOperation);
            m_msBytePresenters[MsOverheadByteId.D11].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D11],
                msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D11],
                OhByteType.Generic,
                OnExecuteMsByteGenericOperation);
            m_msBytePresenters[MsOverheadByteId.D12].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D12],
                msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D12],
                OhByteType.Generic,
                OnExecuteMsByteGenericOperation);
      
                
            //special override BEGIN
            if (CurrentTimeslot == 1)
            {
                // On timeslot 1 S1Z1 keeps the stored byte value but takes its state from the sync
                // status message and uses the S1 editor and callback.
                dbData = (IDbData<byte>)msOhInjection.OverheadByteValues[MsOverheadByteId.S1Z1];
                computedByte = new DbData<byte>(dbData.Value);
                computedByte.State = msOhInjection.SyncStatusMessage.State;
                m_msBytePresenters[MsOverheadByteId.S1Z1].SetDbDataInfo(computedByte,  //replaces Line S1Z1 row
                    msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.S1Z1],
                OhByteType.S1,
                    OnExecuteS1Operation);
            }
            else
            {
                // On other timeslots S1Z1 is an ordinary generic byte written to the current
                // timeslot's line control.
                m_msBytePresenters[MsOverheadByteId.S1Z1].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.S1Z1],
                    msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.S1Z1],
                    OhByteType.Generic,
                    OnExecuteMsByteGenericOperation);
            }
                //special override END

            m_msBytePresenters[MsOverheadByteId.M0M1Z2].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.M0M1Z2],
                msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.M0M1Z2],
                OhByteType.Generic,
                OnExecuteMsByteGenericOperation);
           
            // E2 is always a generic line byte; its label becomes a dash on timeslots above 1, but
            // it is still configured and editable through the same callback.
            m_msBytePresenters[MsOverheadByteId.E2].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.E2],
                msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.E2],
                OhByteType.Generic,
                OnExecuteMsByteGenericOperation);
        }

        #endregion

        #region Instance Data

        /// <summary>
        /// View, model provider and layout parameters are set once in the constructor and used by
        /// every handler.
        /// </summary>
        private IOhSonetTxView View { get; set; }
        private IOhSonetTxModelProvider ModelProvider { get; set; }
        private IOhSonetSdhControlTxLayoutParam LayoutParam { get; set; }
        /// <summary>
        /// Per-timeslot section model ids, indexed by timeslot minus one.
        /// </summary>
        private IList<IModelID> m_sectionOhInjectionList;
        /// <summary>
        /// Per-timeslot line model ids with the same indexing as the section list.
        /// </summary>
        private IList<IModelID> m_lineOhInjectionList;
        /// <summary>
        /// Shared by all byte presenters so they use the same keyboard factory.
        /// </summary>
        private IVirtualKeyboardFactory VirtualKeyboardFactory { get; set; }

        /// <summary>
        /// Section injection controls, one per timeslot, written through the index CurrentTimeslot
        /// minus one.
        /// </summary>
        private IList<IDbRsOhInjectionCtrl> RsSectionOhInjectionCtrl { get; set; }
        /// <summary>
        /// Line injection controls, one per timeslot; the H1 and S1 handlers always use index 0.
        /// </summary>
        private IList<IDbMsOhInjectionCtrl> MsLineOhInjectionCtrl { get; set; }
        /// <summary>
        /// Single low-order control, used only when a low-order path is present.
        /// </summary>
        private IDbLpOhInjectionCtrl LpOhInjectionCtrl { get; set; }
        /// <summary>
        /// Single high-order control, shared by all timeslots.
        /// </summary>
        private IDbBasePathOhInjectionCtrl BasePathOhInjectionCtrl { get; set; }
        
        /// <summary>
        /// Byte presenters keyed by byte id; filled during registration and read by the Configure
        /// methods, which expect every id they touch to be present.
        /// </summary>
        private Dictionary<PathOverheadByteId, IOhByteButtonViewItemPresenter<PathOverheadByteId>> m_hopBytePresenters = 
            new Dictionary<PathOverheadByteId, IOhByteButtonViewItemPresenter<PathOverheadByteId>>();
        private Dictionary<LowPathOverheadByteId, IOhByteButtonViewItemPresenter<LowPathOverheadByteId>> m_lopBytePresenters =
            new Dictionary<LowPathOverheadByteId, IOhByteButtonViewItemPresenter<LowPathOverheadByteId>>();
        private Dictionary<RsOverheadByteId, IOhByteButtonViewItemPresenter<RsOverheadByteId>> m_rsBytePresenters =
            new Dictionary<RsOverheadByteId, IOhByteButtonViewItemPresenter<RsOverheadByteId>>();
        private Dictionary<MsOverheadByteId, IOhByteButtonViewItemPresenter<MsOverheadByteId>> m_msBytePresenters =
            new Dictionary<MsOverheadByteId, IOhByteButtonViewItemPresenter<MsOverheadByteId>>();
        /// <summary>
        /// Set on the first settings delivery so the timeslot range is checked only once.
        /// </summary>
        private bool m_timeslotInitialized;
        /// <summary>
        /// Created in OnRegisterViewItemPresenter and used by OhSettingsHandler, so registration
        /// must come before the first settings delivery.
        /// </summary>
        private IDbDataValueTextViewItemPresenter m_timeslotPresenter;
        /// <summary>
        /// Kept so the reset button presenter stays referenced after registration; its click runs
        /// OnResetOhBytes.
        /// </summary>
        private IDbDataButtonViewItemPresenter m_resetButtonPresenter;
        #endregion

        #endregion
    }
}
