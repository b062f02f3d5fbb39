/*
 * Drives the transmit overhead-byte page for SDH: it creates one button presenter per high-order
 * path, low-order path, RS and MS overhead byte, feeds them from injection models, and turns edits
 * typed on a button back into writes on injection-control objects. Subscriptions are set up when
 * models connect: overhead settings, the high-order path, and at most one of the two low-order
 * path variants chosen by LayoutParam.LoTypeTx. RS and MS models are not subscribed up front. Each
 * time the settings report a new editable transmit timeslot, OhSettingsHandler swaps in the three
 * consecutive RS and MS entries that the page columns show and relabels the first column's byte
 * names. FirstTimeslotIndexViewed is the shared state that ties the column handlers, the
 * write-back methods and the subscriptions to the same three list entries.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// The transmit SDH overhead page presenter
    /// </summary>
    public class OhSdhTxPresenter : OhBaseTxPresenter
    {
        #region member vars

        /// <summary>
        /// <see cref="IModelID"/>s for Section OH injections
        /// </summary>
        private IList<IModelID> m_rsOhInjectionList;

        /// <summary>
        /// <see cref="IModelID"/>s for Line OH injections
        /// </summary>
        private IList<IModelID> m_msOhInjectionList;

        /// <summary>
        /// Presenter for the reset button; its click runs OnResetOhBytes, which puts every injected
        /// byte of the active layers back to its default.
        /// </summary>
        private IDbDataButtonViewItemPresenter m_resetButtonPresenter;

        /// <summary>
        /// High-order path byte presenters keyed by byte id, filled once in
        /// OnRegisterViewItemPresenter and looked up by ConfigureHopByte; Dictionary.Add throws if
        /// an id is registered twice.
        /// </summary>
        private Dictionary<PathOverheadByteId, IOhByteButtonViewItemPresenter<PathOverheadByteId>> m_hopBytePresenters = new Dictionary<PathOverheadByteId, IOhByteButtonViewItemPresenter<PathOverheadByteId>>();

        /// <summary>
        /// Low-order path byte presenters for the non-TU3 layout, keyed by LowPathOverheadByteId;
        /// they are always registered but only fed when LoTypeTx is neither Tu3 nor None.
        /// </summary>
        private Dictionary<LowPathOverheadByteId, IOhByteButtonViewItemPresenter<LowPathOverheadByteId>> m_lopBytePresenters = new Dictionary<LowPathOverheadByteId, IOhByteButtonViewItemPresenter<LowPathOverheadByteId>>();

        /// <summary>
        /// Low-order presenters for the TU3 layout, which reuse the path byte ids (B3, C2, ... K3)
        /// of the high-order path but write through LopTu3OhInjectionOperation instead.
        /// </summary>
        private Dictionary<PathOverheadByteId, IOhByteButtonViewItemPresenter<PathOverheadByteId>> m_lopTu3BytePresenters = new Dictionary<PathOverheadByteId, IOhByteButtonViewItemPresenter<PathOverheadByteId>>();

        /// <summary>
        /// RS byte presenters, three per byte id, one for each page column; index 0..2 is the
        /// column, and column c shows list entry FirstTimeslotIndexViewed + c.
        /// </summary>
        private Dictionary<RsOverheadByteId, IOhByteButtonViewItemPresenter<RsOverheadByteId>[]> m_rsBytePresenters = new Dictionary<RsOverheadByteId, IOhByteButtonViewItemPresenter<RsOverheadByteId>[]>();

        /// <summary>
        /// MS byte presenters, laid out the same way as the RS ones: three per byte id, indexed by
        /// the column number 0..2.
        /// </summary>
        private Dictionary<MsOverheadByteId, IOhByteButtonViewItemPresenter<MsOverheadByteId>[]> m_msBytePresenters = new Dictionary<MsOverheadByteId, IOhByteButtonViewItemPresenter<MsOverheadByteId>[]>();

        #endregion

        #region properties

        /// <summary>
        /// Kept as the derived view interface so the byte buttons and LopMode, which the base
        /// presenter does not expose, can be reached.
        /// </summary>
        private IOhSdhTxView View { get; set; }

        /// <summary>
        /// Supplies the model ids to subscribe to and the injection-control objects that edits are
        /// written through.
        /// </summary>
        private IOhSdhTxModelProvider ModelProvider { get; set; } 

        /// <summary>
        /// Read for LoTypeTx, which selects the low-order path mode, and for RateTypeTx, which
        /// decides whether the M0 label can appear.
        /// </summary>
        private IOhSonetSdhControlTxLayoutParam LayoutParam { get; set; }

        /// <summary>
        /// Created once in the constructor and handed to every byte button presenter, so all
        /// buttons share one keyboard factory.
        /// </summary>
        private IVirtualKeyboardFactory VirtualKeyboardFactory { get; set; }

        /// <summary>
        /// Index into the RS and MS lists of the first column shown, computed as CurrentTimeslot *
        /// 3 - 3; for example timeslot 2 gives 3, so the columns show entries 3, 4 and 5.
        /// </summary>
        private int FirstTimeslotIndexViewed { get; set; }

        /// <summary>
        /// Per-entry RS injection controls, indexed with FirstTimeslotIndexViewed plus the column
        /// offset when a column's byte is edited.
        /// </summary>
        private IList<IDbRsOhInjectionCtrl> RsOhInjectionOperation { get; set; }

        /// <summary>
        /// Per-entry MS injection controls; the generic column handlers index it like the RS list,
        /// while the H1 and S1 handlers always write to element 0.
        /// </summary>
        private IList<IDbMsOhInjectionCtrl> MsOhInjectionOperation { get; set; }

        /// <summary>
        /// Write target for the non-TU3 low-order path bytes (V5, J2, N2, K4).
        /// </summary>
        private IDbLpOhInjectionCtrl LopOhInjectionOperation { get; set; }

        /// <summary>
        /// Write target for the high-order path bytes; SetOverheadByteValue takes a path byte id
        /// and the parsed byte.
        /// </summary>
        private IDbBasePathOhInjectionCtrl HopOhInjectionOperation { get; set; }

        /// <summary>
        /// Write target for the TU3 low-order path bytes, which share the high-order path's control
        /// interface type.
        /// </summary>
        private IDbBasePathOhInjectionCtrl LopTu3OhInjectionOperation { get; set; }

        #endregion

        #region constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="modelProvider">The model provider.</param>
        /// <param name="modelDistributionManager">The model distribution manager.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory.</param>
        /// <param name="layoutParam">Transmit SDH layout parameters.</param>
        public OhSdhTxPresenter(IOhSdhTxView view,
                                IOhSdhTxModelProvider modelProvider,
                                IModelDistributionManagerFactory modelDistributionManager,
                                IViewItemPresenterFactory viewItemPresenterFactory,
                                IOhSonetSdhControlTxLayoutParam layoutParam)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            // View, model provider and layout are checked here because this class dereferences
            // them directly; a null throws before any state is stored.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
            // One keyboard factory instance is built here and reused by every button registered
            // later.
            VirtualKeyboardFactory = new VirtualKeyboardFactory();
        }

        #endregion

        #region base class overrides

        /// <summary>
        /// Register the view element presenters.
        /// </summary>
        protected override void OnRegisterViewItemPresenter()
        {
            // Reset button.
            m_resetButtonPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.ResetButton, OnResetOhBytes);
            // The reset presenter is registered before the byte presenters, so it is listed first
            // with the base class.
            RegisterViewItemPresenter(m_resetButtonPresenter);

            // Register HOP OH view items
            RegisterHopBytePresenter(PathOverheadByteId.B3, View.HopB3);
            // All nine high-order path bytes are registered unconditionally; ConfigureHopByte
            // later looks each of these ids up and would throw KeyNotFoundException for any id
            // left out here.
            RegisterHopBytePresenter(PathOverheadByteId.C2, View.HopC2);
            RegisterHopBytePresenter(PathOverheadByteId.F2, View.HopF2);
            RegisterHopBytePresenter(PathOverheadByteId.G1, View.HopG1);
            RegisterHopBytePresenter(PathOverheadByteId.H4, View.HopH4);
            RegisterHopBytePresenter(PathOverheadByteId.J1, View.HopJ1);
            RegisterHopBytePresenter(PathOverheadByteId.N1, View.HopN1);
            RegisterHopBytePresenter(PathOverheadByteId.F3, View.HopF3);
            RegisterHopBytePresenter(PathOverheadByteId.K3, View.HopK3);

            // Register LOP OH view items
            RegisterLopBytePresenter(LowPathOverheadByteId.V5, View.LopV5);
            // Both low-order variants are registered whatever LoTypeTx is;
            // OnApplicationConnectModels then decides which one, if any, receives model data.
            RegisterLopBytePresenter(LowPathOverheadByteId.J2, View.LopJ2);
            RegisterLopBytePresenter(LowPathOverheadByteId.N2, View.LopN2);
            RegisterLopBytePresenter(LowPathOverheadByteId.K4, View.LopK4);
            // TU3 low-order bytes use the same PathOverheadByteId keys as the high-order set but
            // go into m_lopTu3BytePresenters, so the two sets never collide.
            RegisterLopTu3BytePresenter(PathOverheadByteId.B3, View.LopB3);
            RegisterLopTu3BytePresenter(PathOverheadByteId.C2, View.LopC2);
            RegisterLopTu3BytePresenter(PathOverheadByteId.F2, View.LopF2);
            RegisterLopTu3BytePresenter(PathOverheadByteId.G1, View.LopG1);
            RegisterLopTu3BytePresenter(PathOverheadByteId.H4, View.LopH4);
            RegisterLopTu3BytePresenter(PathOverheadByteId.J1, View.LopJ1);
            RegisterLopTu3BytePresenter(PathOverheadByteId.N1, View.LopN1);
            RegisterLopTu3BytePresenter(PathOverheadByteId.F3, View.LopF3);
            RegisterLopTu3BytePresenter(PathOverheadByteId.K3, View.LopK3);

            // Register RS OH view items
            RegisterRsBytePresenter(RsOverheadByteId.A1, View.RsA1);
            // Each RS view property is an array of three buttons, one per column;
            // RegisterRsBytePresenter reads elements 0, 1 and 2.
            RegisterRsBytePresenter(RsOverheadByteId.A2, View.RsA2);
            RegisterRsBytePresenter(RsOverheadByteId.J0Z0, View.RsJ0Z0);
            RegisterRsBytePresenter(RsOverheadByteId.B1, View.RsB1);
            RegisterRsBytePresenter(RsOverheadByteId.E1, View.RsE1);
            RegisterRsBytePresenter(RsOverheadByteId.F1, View.RsF1);
            RegisterRsBytePresenter(RsOverheadByteId.D1, View.RsD1);
            RegisterRsBytePresenter(RsOverheadByteId.D2, View.RsD2);
            RegisterRsBytePresenter(RsOverheadByteId.D3, View.RsD3);

            // Register MS OH view items
            RegisterMsBytePresenter(MsOverheadByteId.H1, View.MsH1);
            // MS bytes follow the RS pattern with three buttons per id; ConfigureLineByte expects
            // every id listed here, including S1Z1 and M0M1Z2.
            RegisterMsBytePresenter(MsOverheadByteId.H2, View.MsH2);
            RegisterMsBytePresenter(MsOverheadByteId.H3, View.MsH3);
            RegisterMsBytePresenter(MsOverheadByteId.B2, View.MsB2);
            RegisterMsBytePresenter(MsOverheadByteId.K1, View.MsK1);
            RegisterMsBytePresenter(MsOverheadByteId.K2, View.MsK2);
            RegisterMsBytePresenter(MsOverheadByteId.D4, View.MsD4);
            RegisterMsBytePresenter(MsOverheadByteId.D5, View.MsD5);
            RegisterMsBytePresenter(MsOverheadByteId.D6, View.MsD6);
            RegisterMsBytePresenter(MsOverheadByteId.D7, View.MsD7);
            RegisterMsBytePresenter(MsOverheadByteId.D8, View.MsD8);
            RegisterMsBytePresenter(MsOverheadByteId.D9, View.MsD9);
            RegisterMsBytePresenter(MsOverheadByteId.D10, View.MsD10);
            RegisterMsBytePresenter(MsOverheadByteId.D11, View.MsD11);
            RegisterMsBytePresenter(MsOverheadByteId.D12, View.MsD12);
            RegisterMsBytePresenter(MsOverheadByteId.S1Z1, View.MsS1Z1);
            RegisterMsBytePresenter(MsOverheadByteId.M0M1Z2, View.MsM0M1Z2);
            RegisterMsBytePresenter(MsOverheadByteId.E2, View.MsE2);
        }

        /// <summary>
        /// Add additional initialization on connect view.
        /// </summary>
        [CoverageExclude]
        protected override void OnApplicationConnectView()
        {
            // load the byte names that depend on the current timeslot
            LoadDynamicByteNameStrings();
        }

        /// <summary>
        /// Add additional initialization on connect models
        /// </summary>
        [CoverageExclude]
        protected override void OnApplicationConnectModels()
        {
            // The settings subscription is what later adds the RS and MS subscriptions, because
            // those depend on the transmit timeslot it reports.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.OhSettingsID).To(OhSettingsHandler).At(DeliveryRate.Instant));

            // HOP DRR
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.HopOhInjectionID).To(HopOhInjectionHandler).At(DeliveryRate.Instant));

            // LOP DRRs
            if (LayoutParam.LoTypeTx == LoType.Tu3)
            {
                // In the TU3 layout the low-order model is read as a path overhead model and
                // routed to the TU3 presenters, and the view is told to show that byte set.
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopOhInjectionID).To(LopTu3OhInjectionHandler).At(DeliveryRate.Instant));
                View.LopMode = OhSdhPageLopMode.Tu3Lop;
            }
            else
            {
                // Only a LoTypeTx other than Tu3 and None subscribes the low-order model; with
                // None, no low-order data reaches the page, and only the view mode is set.
                if (LayoutParam.LoTypeTx != LoType.None)
                {
                    // The same LopOhInjectionID is used as in the TU3 branch, but here it goes to
                    // LopOhInjectionHandler, which expects the low-order model type.
                    ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopOhInjectionID).To(LopOhInjectionHandler).At(DeliveryRate.Instant));
                    View.LopMode = OhSdhPageLopMode.TuLop;
                }
                else
                {
                    // No low-order subscription is made, so the low-order presenters keep whatever
                    // state they were created with.
                    View.LopMode = OhSdhPageLopMode.NoLop;
                }
            }

            // RS DRRs
            m_rsOhInjectionList = ModelProvider.RsOhInjectionID;

            // MS DRRs
            m_msOhInjectionList = ModelProvider.MsOhInjectionID;

            // OH injection operations
            RsOhInjectionOperation = ModelProvider.RsOhInjectionOperation;
            // The injection-control objects are cached once here; the column handlers index the RS
            // and MS lists by FirstTimeslotIndexViewed when the user edits a byte.
            MsOhInjectionOperation = ModelProvider.MsOhInjectionOperation;
            LopOhInjectionOperation = ModelProvider.LopOhInjectionOperation;
            HopOhInjectionOperation = ModelProvider.HopOhInjectionOperation;
            LopTu3OhInjectionOperation = ModelProvider.LopTu3OhInjectionOperation;
        }

        /// <summary>
        /// Do nothing on view disconnection.
        /// </summary>
        [CoverageExclude]
        protected override void OnApplicationDisconnectView()
        {
        }

        /// <summary>
        /// Do nothing on models disconnection.
        /// </summary>
        [CoverageExclude]
        protected override void OnApplicationDisconnectModels()
        {
        }

        #endregion

        #region event handlers

        /// <summary>
        /// Resets the defaults of every layer the page currently drives; the low-order part mirrors
        /// the LoTypeTx branch in OnApplicationConnectModels, so with None no low-order reset is
        /// sent.
        /// </summary>
        private void OnResetOhBytes()
        {
            // The high-order path is always reset because it is always subscribed.
            ModelProvider.HopOhGroupInjectionOperation.ResetAllOhByteValuesToDefault();
            if (LayoutParam.LoTypeTx == LoType.Tu3)
            {
                ModelProvider.LopTu3OhGroupInjectionOperation.ResetAllOhByteValuesToDefault();
            }
            else
            {
                if (LayoutParam.LoTypeTx != LoType.None)
                {
                    ModelProvider.LopOhGroupInjectionOperation.ResetAllOhByteValuesToDefault();
                }
            }
            // MS and RS resets go through the group operations rather than the per-entry lists, so
            // they are not limited to the three entries on screen.
            ModelProvider.MsOhGroupInjectionOperation.ResetAllOhByteValuesToDefault();
            ModelProvider.RsOhGroupInjectionOperation.ResetAllOhByteValuesToDefault();
        }

        /// <summary>
        /// Reverse of the H1 display mapping in ConfigureLineByte: the edited hex text is parsed
        /// and turned back into SS bits on element 0 of the MS list.
        /// </summary>
        private void OnExecuteH1Operation(MsOverheadByteId id, string value)
        {
            // Convert.ToByte with base 16 reads the text as hex, so "0C" gives 12; text that is
            // not valid hex throws.
            byte even = Convert.ToByte(value, 16);
            // Only 0, 4, 8 and 12 map to SS values; for example "08" gives 8 and sets SsBits._10,
            // while any other value matches no case and leaves SsBits unchanged.
            switch (even)
            {
                case 0:
                    MsOhInjectionOperation[0].SsBits = SsBits._00;
                    break;
                case 4:
                    MsOhInjectionOperation[0].SsBits = SsBits._01;
                    break;
                case 8:
                    MsOhInjectionOperation[0].SsBits = SsBits._10;
                    break;
                case 12:
                    MsOhInjectionOperation[0].SsBits = SsBits._11;
                    break;
            }
        }

        /// <summary>
        /// Splits the edited S1 text into two hex digits: the first becomes S1Bits and the second
        /// selects a sync status message by index.
        /// </summary>
        private void OnExecuteS1Operation(MsOverheadByteId id, string value)
        {
            // The list of valid sync status messages is built for SDH mode, so the index in the
            // second digit is looked up among the SDH entries.
            var validStatusMessages = new ValidListReferenceSyncStatusMessage(SonetSdhMode.Sdh);
            // Only the first character is used; for example "2A" gives S1Bits 2, and text shorter
            // than two characters makes the Substring on the next line throw.
            MsOhInjectionOperation[0].S1Bits = Convert.ToByte(value.Substring(0, 1), 16);
            // The second hex digit is an index, so "2A" asks GetEnumFromIndex for entry 10.
            MsOhInjectionOperation[0].SyncStatusMessage = validStatusMessages.GetEnumFromIndex(Convert.ToByte(value.Substring(1, 1), 16));
        }
        

        /// <summary>
        /// Generic write for any high-order path byte: the id chooses the byte and the hex text is
        /// parsed to its value.
        /// </summary>
        private void OnExecuteHopByteGenericOperation(PathOverheadByteId id, string value)
        {
            HopOhInjectionOperation.SetOverheadByteValue(id, Convert.ToByte(value, 16));
        }

        /// <summary>
        /// Same as the high-order write, but it targets the TU3 low-order control.
        /// </summary>
        private void OnExecuteLopTu3ByteGenericOperation(PathOverheadByteId id, string value)
        {
            LopTu3OhInjectionOperation.SetOverheadByteValue(id, Convert.ToByte(value, 16));
        }

        /// <summary>
        /// Writes one non-TU3 low-order byte; V5 edits also arrive here, since ConfigureLopByte
        /// passes this handler for every low-order byte.
        /// </summary>
        private void OnExecuteLopByteGenericOperation(LowPathOverheadByteId id, string value)
        {
            LopOhInjectionOperation.SetOverheadByteValue(id, Convert.ToByte(value, 16));
        }

        /// <summary>
        /// Column 1 handler for RS bytes; it writes to the entry at FirstTimeslotIndexViewed, so
        /// with timeslot 3 (index 6) the write goes to entry 6.
        /// </summary>
        private void OnExecuteRsByteGenericOperationTimeslot1(RsOverheadByteId id, string value)
        {
            RsOhInjectionOperation[FirstTimeslotIndexViewed].SetOverheadByteValue(id, Convert.ToByte(value, 16));
        }

        /// <summary>
        /// Column 1 handler for MS bytes, indexed the same way as the RS one.
        /// </summary>
        private void OnExecuteMsByteGenericOperationTimeslot1(MsOverheadByteId id, string value)
        {
            MsOhInjectionOperation[FirstTimeslotIndexViewed].SetOverheadByteValue(id, Convert.ToByte(value, 16));
        }

        /// <summary>
        /// Column 2 handlers add 1 to the first index; with timeslot 2 (index 3) they write to
        /// entry 4.
        /// </summary>
        private void OnExecuteRsByteGenericOperationTimeslot2(RsOverheadByteId id, string value)
        {
            RsOhInjectionOperation[FirstTimeslotIndexViewed + 1].SetOverheadByteValue(id, Convert.ToByte(value, 16));
        }

        private void OnExecuteMsByteGenericOperationTimeslot2(MsOverheadByteId id, string value)
        {
            MsOhInjectionOperation[FirstTimeslotIndexViewed + 1].SetOverheadByteValue(id, Convert.ToByte(value, 16));
        }

        /// <summary>
        /// Column 3 handlers add 2; with timeslot 1 they write to entry 2.
        /// </summary>
        private void OnExecuteRsByteGenericOperationTimeslot3(RsOverheadByteId id, string value)
        {
            RsOhInjectionOperation[FirstTimeslotIndexViewed + 2].SetOverheadByteValue(id, Convert.ToByte(value, 16));
        }

        private void OnExecuteMsByteGenericOperationTimeslot3(MsOverheadByteId id, string value)
        {
            MsOhInjectionOperation[FirstTimeslotIndexViewed + 2].SetOverheadByteValue(id, Convert.ToByte(value, 16));
        }

        #endregion

        #region OH event handlers

        /// <summary>
        /// Reacts to overhead settings: when an editable transmit timeslot differs from the current
        /// one, it moves the six RS and MS subscriptions to the new window of three entries and
        /// relabels the first column.
        /// </summary>
        private void OhSettingsHandler(IModelID modelID, IDbObject dataModel)
        {
            // Models of another type give null here and are ignored.
            var ohSettings = dataModel as IDbOhSettings;
            if (ohSettings != null)
            {
                // A timeslot that is not in the Editable state is ignored, so the subscriptions
                // and labels stay on the previous timeslot.
                if (ohSettings.TxTimeslot.State == DataState.Editable)
                {
                    // An unchanged timeslot makes no subscription churn; only a real change goes
                    // through the swap below.
                    if (ohSettings.TxTimeslot.Value != CurrentTimeslot)
                    {
                        // With CurrentTimeslot at -1 there are no RS or MS subscriptions to remove
                        // yet, so the removals are skipped.
                        if (CurrentTimeslot != -1)
                        {
                            // Removal uses the old FirstTimeslotIndexViewed, so it must happen
                            // before that value is recomputed below.
                            ModelDistributionOrder.Remove(m_rsOhInjectionList[FirstTimeslotIndexViewed]);
                            ModelDistributionOrder.Remove(m_msOhInjectionList[FirstTimeslotIndexViewed]);
                            ModelDistributionOrder.Remove(m_rsOhInjectionList[FirstTimeslotIndexViewed + 1]);
                            ModelDistributionOrder.Remove(m_msOhInjectionList[FirstTimeslotIndexViewed + 1]);
                            ModelDistributionOrder.Remove(m_rsOhInjectionList[FirstTimeslotIndexViewed + 2]);
                            ModelDistributionOrder.Remove(m_msOhInjectionList[FirstTimeslotIndexViewed + 2]);
                        }
                        // set current timeslot first
                        CurrentTimeslot = ohSettings.TxTimeslot.Value;
                        // For example timeslot 1 gives index 0 and timeslot 4 gives index 9; the
                        // lists must hold at least index + 3 entries or the lookups below throw.
                        FirstTimeslotIndexViewed = CurrentTimeslot * 3 - 3;

                        // RS and MS DRRs
                        ModelDistributionOrder.Add(Distribution.Of(m_rsOhInjectionList[FirstTimeslotIndexViewed]).To(SectionOhInjectionTimeslot1TxHandler).At(DeliveryRate.Instant));
                        // Each list entry is bound to a handler for its column, so the page column
                        // number stays fixed while the entry it shows moves with the timeslot.
                        ModelDistributionOrder.Add(Distribution.Of(m_msOhInjectionList[FirstTimeslotIndexViewed]).To(LineOhInjectionTimeslot1TxHandler).At(DeliveryRate.Instant));
                        ModelDistributionOrder.Add(Distribution.Of(m_rsOhInjectionList[FirstTimeslotIndexViewed + 1]).To(SectionOhInjectionTimeslot2TxHandler).At(DeliveryRate.Instant));
                        ModelDistributionOrder.Add(Distribution.Of(m_msOhInjectionList[FirstTimeslotIndexViewed + 1]).To(LineOhInjectionTimeslot2TxHandler).At(DeliveryRate.Instant));
                        ModelDistributionOrder.Add(Distribution.Of(m_rsOhInjectionList[FirstTimeslotIndexViewed + 2]).To(SectionOhInjectionTimeslot3TxHandler).At(DeliveryRate.Instant));
                        ModelDistributionOrder.Add(Distribution.Of(m_msOhInjectionList[FirstTimeslotIndexViewed + 2]).To(LineOhInjectionTimeslot3TxHandler).At(DeliveryRate.Instant));
                        // Applies the removals and additions queued above in one step.
                        ModelDistributionOrder.ApplyOrderModifications();

                        // Relabels the first column now that CurrentTimeslot holds the new value,
                        // since the labels depend on it.
                        LoadDynamicByteNameStrings();
                    }
                }
            }
        }

        /// <summary>
        /// Feeds high-order path values and defaults to the nine HOP buttons; models of another
        /// type are ignored.
        /// </summary>
        private void HopOhInjectionHandler(IModelID modelID, IDbObject dataModel)
        {
            var hopOhInjection = dataModel as IDbBasePathOhInjection;
            if (hopOhInjection != null)
            {
                ConfigureHopByte(hopOhInjection);
            }
        }

        /// <summary>
        /// Routes the non-TU3 low-order model to its four buttons; this handler is only subscribed
        /// when LoTypeTx is neither Tu3 nor None.
        /// </summary>
        private void LopOhInjectionHandler(IModelID modelID, IDbObject dataModel)
        {
            var lopOhInjection = dataModel as IDbLpOhInjection;
            if (lopOhInjection != null)
            {
                ConfigureLopByte(lopOhInjection);
            }
        }

        /// <summary>
        /// The TU3 low-order model arrives as a path overhead model, the same type as the
        /// high-order one, and goes to the TU3 button set.
        /// </summary>
        private void LopTu3OhInjectionHandler(IModelID modelID, IDbObject dataModel)
        {
            var lopOhInjection = dataModel as IDbBasePathOhInjection;
            if (lopOhInjection != null)
            {
                ConfigureLopTu3Byte(lopOhInjection);
            }
        }

        /// <summary>
        /// Section handlers differ only in the column number they pass, 0 to 2, which picks the
        /// presenter in each array and the matching write-back handler.
        /// </summary>
        private void SectionOhInjectionTimeslot1TxHandler(IModelID modelID, IDbObject dataModel)
        {
            var rsOhInjection = dataModel as IDbRsOhInjection;
            if (rsOhInjection != null)
            {
                ConfigureSectionByte(rsOhInjection, 0);
            }
        }

        /// <summary>
        /// Line handler for column 0; ConfigureLineByte gives this column the special H1 and, for
        /// timeslot 1, S1 handling.
        /// </summary>
        private void LineOhInjectionTimeslot1TxHandler(IModelID modelID, IDbObject dataModel)
        {
            var msOhInjection = dataModel as IDbMsOhInjection;
            if (msOhInjection != null)
            {
                ConfigureLineByte(msOhInjection, 0);
            }
        }

        /// <summary>
        /// Column 1 RS handler; it receives the model subscribed for entry FirstTimeslotIndexViewed
        /// + 1.
        /// </summary>
        private void SectionOhInjectionTimeslot2TxHandler(IModelID modelID, IDbObject dataModel)
        {
            var rsOhInjection = dataModel as IDbRsOhInjection;
            if (rsOhInjection != null)
            {
                ConfigureSectionByte(rsOhInjection, 1);
            }
        }

        private void LineOhInjectionTimeslot2TxHandler(IModelID modelID, IDbObject dataModel)
        {
            var msOhInjection = dataModel as IDbMsOhInjection;
            if (msOhInjection != null)
            {
                ConfigureLineByte(msOhInjection, 1);
            }
        }

        /// <summary>
        /// Column 2 RS handler, bound to entry FirstTimeslotIndexViewed + 2.
        /// </summary>
        private void SectionOhInjectionTimeslot3TxHandler(IModelID modelID, IDbObject dataModel)
        {
            var rsOhInjection = dataModel as IDbRsOhInjection;
            if (rsOhInjection != null)
            {
                ConfigureSectionByte(rsOhInjection, 2);
            }
        }

        /// <summary>
        /// Column 2 MS handler; it gets generic handling for every byte, H1 included.
        /// </summary>
        private void LineOhInjectionTimeslot3TxHandler(IModelID modelID, IDbObject dataModel)
        {
            var msOhInjection = dataModel as IDbMsOhInjection;
            if (msOhInjection != null)
            {
                ConfigureLineByte(msOhInjection, 2);
            }
        }
        #endregion

        #region helper methods

        /// <summary>
        /// Creates a SDH-mode byte button presenter for a high-order path byte, stores it by id and
        /// registers it with the base class; a repeated id throws from Dictionary.Add.
        /// </summary>
        private void RegisterHopBytePresenter(PathOverheadByteId id, IOhByteButtonViewItem viewItem)
        {
            m_hopBytePresenters.Add(id, ViewItemPresenterFactory.CreateOhByteButtonViewItemPresenter(id, viewItem, ViewItemPresenterFactory.DataStateManagementHelper, VirtualKeyboardFactory, SonetSdhMode.Sdh));
            RegisterViewItemPresenter(m_hopBytePresenters[id]);
        }

        /// <summary>
        /// TU3 low-order counterpart of RegisterHopBytePresenter, storing into its own dictionary.
        /// </summary>
        private void RegisterLopTu3BytePresenter(PathOverheadByteId id, IOhByteButtonViewItem viewItem)
        {
            m_lopTu3BytePresenters.Add(id, ViewItemPresenterFactory.CreateOhByteButtonViewItemPresenter(id, viewItem, ViewItemPresenterFactory.DataStateManagementHelper, VirtualKeyboardFactory, SonetSdhMode.Sdh));
            RegisterViewItemPresenter(m_lopTu3BytePresenters[id]);
        }

        /// <summary>
        /// Low-order counterpart for LowPathOverheadByteId keys.
        /// </summary>
        private void RegisterLopBytePresenter(LowPathOverheadByteId id, IOhByteButtonViewItem viewItem)
        {
            m_lopBytePresenters.Add(id, ViewItemPresenterFactory.CreateOhByteButtonViewItemPresenter(id, viewItem, ViewItemPresenterFactory.DataStateManagementHelper, VirtualKeyboardFactory, SonetSdhMode.Sdh));
            RegisterViewItemPresenter(m_lopBytePresenters[id]);
        }

        /// <summary>
        /// Register the RS byte presenter for multiple timeslots.
        /// </summary>
        private void RegisterRsBytePresenter(RsOverheadByteId id, IOhByteButtonViewItem[] viewItem)
        {
            // One presenter per column; viewItem must hold at least three buttons or the indexing
            // throws.
            var presenterArray = new[]
                                     {
                                         ViewItemPresenterFactory.CreateOhByteButtonViewItemPresenter(id, viewItem[0], ViewItemPresenterFactory.DataStateManagementHelper, VirtualKeyboardFactory, SonetSdhMode.Sdh),
                                         ViewItemPresenterFactory.CreateOhByteButtonViewItemPresenter(id, viewItem[1], ViewItemPresenterFactory.DataStateManagementHelper, VirtualKeyboardFactory, SonetSdhMode.Sdh),
                                         ViewItemPresenterFactory.CreateOhByteButtonViewItemPresenter(id, viewItem[2], ViewItemPresenterFactory.DataStateManagementHelper, VirtualKeyboardFactory, SonetSdhMode.Sdh)
                                     };
            // Stores all three columns under one id, so ConfigureSectionByte can pick a column by
            // index.
            m_rsBytePresenters.Add(id, presenterArray);
            RegisterViewItemPresenter(m_rsBytePresenters[id][0]);
            RegisterViewItemPresenter(m_rsBytePresenters[id][1]);
            RegisterViewItemPresenter(m_rsBytePresenters[id][2]);
        }

        /// <summary>
        /// Register the MS byte presenter for multiple timeslots.
        /// </summary>
        private void RegisterMsBytePresenter(MsOverheadByteId id, IOhByteButtonViewItem[] viewItem)
        {
            // Same three-column construction as the RS version, using the MS byte id.
            var presenterArray = new[]
                                     {
                                         ViewItemPresenterFactory.CreateOhByteButtonViewItemPresenter(id, viewItem[0], ViewItemPresenterFactory.DataStateManagementHelper, VirtualKeyboardFactory, SonetSdhMode.Sdh),
                                         ViewItemPresenterFactory.CreateOhByteButtonViewItemPresenter(id, viewItem[1], ViewItemPresenterFactory.DataStateManagementHelper, VirtualKeyboardFactory, SonetSdhMode.Sdh),
                                         ViewItemPresenterFactory.CreateOhByteButtonViewItemPresenter(id, viewItem[2], ViewItemPresenterFactory.DataStateManagementHelper, VirtualKeyboardFactory, SonetSdhMode.Sdh)
                                     };
            // The array order is the column order used by ConfigureLineByte and the timeslot
            // handlers.
            m_msBytePresenters.Add(id, presenterArray);
            RegisterViewItemPresenter(m_msBytePresenters[id][0]);
            RegisterViewItemPresenter(m_msBytePresenters[id][1]);
            RegisterViewItemPresenter(m_msBytePresenters[id][2]);
        }

        /// <summary>
        /// Renames only the first column's buttons to suit CurrentTimeslot: timeslot 1 shows the
        /// real byte names, while later timeslots show dashes for bytes that only carry a name in
        /// timeslot 1.
        /// </summary>
        private void LoadDynamicByteNameStrings()
        {
            // One dash string is reused for every byte that has no name in the current timeslot.
            string dash = LanguageResources.Dash;

            // The same RS position is labelled J0 for timeslot 1 and Z0 for any other value.
            View.RsJ0Z0[0].ByteName = (CurrentTimeslot == 1) ? LanguageResources.J0 : LanguageResources.Z0;

            // Any timeslot above 1 blanks the first column's named RS and MS bytes; 1 or lower
            // restores their names.
            if (CurrentTimeslot > 1)
            {
                View.RsD3[0].ByteName = dash;
                View.RsD2[0].ByteName = dash;
                View.RsD1[0].ByteName = dash;
                View.RsF1[0].ByteName = dash;
                View.RsE1[0].ByteName = dash;
                View.RsB1[0].ByteName = dash;

                View.MsK1[0].ByteName = dash;
                View.MsK2[0].ByteName = dash;
                View.MsD4[0].ByteName = dash;
                View.MsD5[0].ByteName = dash;
                View.MsD6[0].ByteName = dash;
                View.MsD7[0].ByteName = dash;
                View.MsD8[0].ByteName = dash;
                View.MsD9[0].ByteName = dash;
                View.MsD10[0].ByteName = dash;
                View.MsD11[0].ByteName = dash;
                View.MsD12[0].ByteName = dash;
                View.MsE2[0].ByteName = dash;
                View.MsS1Z1[0].ByteName = dash;
            }
            else
            {
                View.RsD3[0].ByteName = LanguageResources.D3;
                View.RsD2[0].ByteName = LanguageResources.D2;
                View.RsD1[0].ByteName = LanguageResources.D1;
                View.RsF1[0].ByteName = LanguageResources.F1;
                View.RsE1[0].ByteName = LanguageResources.E1;
                View.RsB1[0].ByteName = LanguageResources.B1;

                View.MsK1[0].ByteName = LanguageResources.K1;
                View.MsK2[0].ByteName = LanguageResources.K2;
                View.MsD4[0].ByteName = LanguageResources.D4;
                View.MsD5[0].ByteName = LanguageResources.D5;
                View.MsD6[0].ByteName = LanguageResources.D6;
                View.MsD7[0].ByteName = LanguageResources.D7;
                View.MsD8[0].ByteName = LanguageResources.D8;
                View.MsD9[0].ByteName = LanguageResources.D9;
                View.MsD10[0].ByteName = LanguageResources.D10;
                View.MsD11[0].ByteName = LanguageResources.D11;
                View.MsD12[0].ByteName = LanguageResources.D12;
                View.MsE2[0].ByteName = LanguageResources.E2;
                View.MsS1Z1[0].ByteName = LanguageResources.S1;
            }
            // M0M1Z2 starts as a dash and is only renamed for timeslot 2 at the rates checked
            // below, or for timeslot 3.
            View.MsM0M1Z2[0].ByteName = dash;
            // M0 is only shown for the two rates tested here; at other rates timeslot 2 falls
            // through and keeps the dash.
            if (LayoutParam.RateTypeTx == RateType.Oc48 || LayoutParam.RateTypeTx == RateType.Oc12)
            {
                // The early return keeps the M1 assignment below from overwriting M0.
                if (CurrentTimeslot == 2)
                {
                    View.MsM0M1Z2[0].ByteName = LanguageResources.M0;
                    return;
                }
            }
            // Reached for every case except M0; for example timeslot 3 gives M1, and timeslot 1
            // gives a dash.
            View.MsM0M1Z2[0].ByteName = (CurrentTimeslot == 3) ? LanguageResources.M1 : dash;
        }

        /// <summary>
        /// Binds each high-order button to its current value, its default and the shared write-back
        /// handler; G1 gets its own byte type while the rest are generic.
        /// </summary>
        private void ConfigureHopByte(IDbBasePathOhInjection hopOhInjection)
        {
            // Each id is read from the model's value and default dictionaries; a byte missing from
            // either dictionary throws.
            m_hopBytePresenters[PathOverheadByteId.B3].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.B3], hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.B3], OhByteType.Generic, OnExecuteHopByteGenericOperation);
            m_hopBytePresenters[PathOverheadByteId.C2].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.C2], hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.C2], OhByteType.Generic, OnExecuteHopByteGenericOperation);
            m_hopBytePresenters[PathOverheadByteId.F2].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.F2], hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.F2], OhByteType.Generic, OnExecuteHopByteGenericOperation);
            // G1 is the only high-order byte given OhByteType.G1, which changes how its button
            // presents the value, but edits still go through the generic write.
            m_hopBytePresenters[PathOverheadByteId.G1].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.G1], hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.G1], OhByteType.G1, OnExecuteHopByteGenericOperation);
            m_hopBytePresenters[PathOverheadByteId.H4].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.H4], hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.H4], OhByteType.Generic, OnExecuteHopByteGenericOperation);
            m_hopBytePresenters[PathOverheadByteId.J1].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.J1], hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.J1], OhByteType.Generic, OnExecuteHopByteGenericOperation);
            m_hopBytePresenters[PathOverheadByteId.N1].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.N1], hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.N1], OhByteType.Generic, OnExecuteHopByteGenericOperation);
            m_hopBytePresenters[PathOverheadByteId.F3].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.F3], hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.F3], OhByteType.Generic, OnExecuteHopByteGenericOperation);
            m_hopBytePresenters[PathOverheadByteId.K3].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.K3], hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.K3], OhByteType.Generic, OnExecuteHopByteGenericOperation);
        }

        /// <summary>
        /// Mirrors ConfigureHopByte for the TU3 low-order set, including the G1 byte type, but
        /// writes through OnExecuteLopTu3ByteGenericOperation.
        /// </summary>
        private void ConfigureLopTu3Byte(IDbBasePathOhInjection lopTu3OhInjection)
        {
            m_lopTu3BytePresenters[PathOverheadByteId.B3].SetDbDataInfo(lopTu3OhInjection.OverheadByteValues[PathOverheadByteId.B3], lopTu3OhInjection.OverheadByteDefaultValues[PathOverheadByteId.B3], OhByteType.Generic, OnExecuteLopTu3ByteGenericOperation);
            m_lopTu3BytePresenters[PathOverheadByteId.C2].SetDbDataInfo(lopTu3OhInjection.OverheadByteValues[PathOverheadByteId.C2], lopTu3OhInjection.OverheadByteDefaultValues[PathOverheadByteId.C2], OhByteType.Generic, OnExecuteLopTu3ByteGenericOperation);
            m_lopTu3BytePresenters[PathOverheadByteId.F2].SetDbDataInfo(lopTu3OhInjection.OverheadByteValues[PathOverheadByteId.F2], lopTu3OhInjection.OverheadByteDefaultValues[PathOverheadByteId.F2], OhByteType.Generic, OnExecuteLopTu3ByteGenericOperation);
            m_lopTu3BytePresenters[PathOverheadByteId.G1].SetDbDataInfo(lopTu3OhInjection.OverheadByteValues[PathOverheadByteId.G1], lopTu3OhInjection.OverheadByteDefaultValues[PathOverheadByteId.G1], OhByteType.G1, OnExecuteLopTu3ByteGenericOperation);
            m_lopTu3BytePresenters[PathOverheadByteId.H4].SetDbDataInfo(lopTu3OhInjection.OverheadByteValues[PathOverheadByteId.H4], lopTu3OhInjection.OverheadByteDefaultValues[PathOverheadByteId.H4], OhByteType.Generic, OnExecuteLopTu3ByteGenericOperation);
            m_lopTu3BytePresenters[PathOverheadByteId.J1].SetDbDataInfo(lopTu3OhInjection.OverheadByteValues[PathOverheadByteId.J1], lopTu3OhInjection.OverheadByteDefaultValues[PathOverheadByteId.J1], OhByteType.Generic, OnExecuteLopTu3ByteGenericOperation);
            m_lopTu3BytePresenters[PathOverheadByteId.N1].SetDbDataInfo(lopTu3OhInjection.OverheadByteValues[PathOverheadByteId.N1], lopTu3OhInjection.OverheadByteDefaultValues[PathOverheadByteId.N1], OhByteType.Generic, OnExecuteLopTu3ByteGenericOperation);
            m_lopTu3BytePresenters[PathOverheadByteId.F3].SetDbDataInfo(lopTu3OhInjection.OverheadByteValues[PathOverheadByteId.F3], lopTu3OhInjection.OverheadByteDefaultValues[PathOverheadByteId.F3], OhByteType.Generic, OnExecuteLopTu3ByteGenericOperation);
            m_lopTu3BytePresenters[PathOverheadByteId.K3].SetDbDataInfo(lopTu3OhInjection.OverheadByteValues[PathOverheadByteId.K3], lopTu3OhInjection.OverheadByteDefaultValues[PathOverheadByteId.K3], OhByteType.Generic, OnExecuteLopTu3ByteGenericOperation);
        }

        /// <summary>
        /// Binds the four low-order bytes; V5 gets OhByteType.V5 and the others are generic, all
        /// sharing one write-back handler.
        /// </summary>
        private void ConfigureLopByte(IDbLpOhInjection lopInjection)
        {
            m_lopBytePresenters[LowPathOverheadByteId.V5].SetDbDataInfo(lopInjection.OverheadByteValues[LowPathOverheadByteId.V5], lopInjection.OverheadByteDefaultValues[LowPathOverheadByteId.V5], OhByteType.V5, OnExecuteLopByteGenericOperation);
            m_lopBytePresenters[LowPathOverheadByteId.J2].SetDbDataInfo(lopInjection.OverheadByteValues[LowPathOverheadByteId.J2], lopInjection.OverheadByteDefaultValues[LowPathOverheadByteId.J2], OhByteType.Generic, OnExecuteLopByteGenericOperation);
            m_lopBytePresenters[LowPathOverheadByteId.N2].SetDbDataInfo(lopInjection.OverheadByteValues[LowPathOverheadByteId.N2], lopInjection.OverheadByteDefaultValues[LowPathOverheadByteId.N2], OhByteType.Generic, OnExecuteLopByteGenericOperation);
            m_lopBytePresenters[LowPathOverheadByteId.K4].SetDbDataInfo(lopInjection.OverheadByteValues[LowPathOverheadByteId.K4], lopInjection.OverheadByteDefaultValues[LowPathOverheadByteId.K4], OhByteType.Generic, OnExecuteLopByteGenericOperation);
        }

        /// <summary>
        /// Binds the nine RS buttons of one column to the model for that column's entry, each with
        /// the write-back handler that targets the same entry.
        /// </summary>
        private void ConfigureSectionByte(IDbRsOhInjection rsOhInjection, int timeslot)
        {
            // The handler is chosen by column, so an edit in column c is written to entry
            // FirstTimeslotIndexViewed + c of RsOhInjectionOperation.
            m_rsBytePresenters[RsOverheadByteId.A1][timeslot].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.A1], rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.A1], OhByteType.Generic, GetRsByteGenericHandlerForTimeslot(timeslot));
            m_rsBytePresenters[RsOverheadByteId.A2][timeslot].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.A2], rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.A2], OhByteType.Generic, GetRsByteGenericHandlerForTimeslot(timeslot));
            m_rsBytePresenters[RsOverheadByteId.J0Z0][timeslot].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.J0Z0], rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.J0Z0], OhByteType.Generic, GetRsByteGenericHandlerForTimeslot(timeslot));
            m_rsBytePresenters[RsOverheadByteId.B1][timeslot].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.B1], rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.B1], OhByteType.Generic, GetRsByteGenericHandlerForTimeslot(timeslot));
            m_rsBytePresenters[RsOverheadByteId.E1][timeslot].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.E1], rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.E1], OhByteType.Generic, GetRsByteGenericHandlerForTimeslot(timeslot));
            m_rsBytePresenters[RsOverheadByteId.F1][timeslot].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.F1], rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.F1], OhByteType.Generic, GetRsByteGenericHandlerForTimeslot(timeslot));
            m_rsBytePresenters[RsOverheadByteId.D1][timeslot].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.D1], rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.D1], OhByteType.Generic, GetRsByteGenericHandlerForTimeslot(timeslot));
            m_rsBytePresenters[RsOverheadByteId.D2][timeslot].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.D2], rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.D2], OhByteType.Generic, GetRsByteGenericHandlerForTimeslot(timeslot));
            m_rsBytePresenters[RsOverheadByteId.D3][timeslot].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.D3], rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.D3], OhByteType.Generic, GetRsByteGenericHandlerForTimeslot(timeslot));

        }

        /// <summary>
        /// Maps a column number to its RS write-back handler; 0 and 1 map directly, and any other
        /// value, not only 2, maps to the column 3 handler.
        /// </summary>
        private OhByteButtonOperationDelegate<RsOverheadByteId> GetRsByteGenericHandlerForTimeslot(int timeslot)
        {
            switch (timeslot)
            {
                case 0:
                    return OnExecuteRsByteGenericOperationTimeslot1;
                case 1:
                    return OnExecuteRsByteGenericOperationTimeslot2;
                default:
                    return OnExecuteRsByteGenericOperationTimeslot3;
            }
        }

        /// <summary>
        /// MS twin of GetRsByteGenericHandlerForTimeslot, with the same fallback to the column 3
        /// handler for any value other than 0 or 1.
        /// </summary>
        private OhByteButtonOperationDelegate<MsOverheadByteId> GetMsByteGenericHandlerForTimeslot(int timeslot)
        {
            switch (timeslot)
            {
                case 0:
                    return OnExecuteMsByteGenericOperationTimeslot1;
                case 1:
                    return OnExecuteMsByteGenericOperationTimeslot2;
                default:
                    return OnExecuteMsByteGenericOperationTimeslot3;
            }
        }

        /// <summary>
        /// Binds the MS buttons of one column, with two special cases: H1 in column 0 is shown and
        /// edited as SS bits, and S1Z1 is edited as S1 only in column 0 while timeslot 1 is
        /// selected.
        /// </summary>
        private void ConfigureLineByte(IDbMsOhInjection msOhInjection, int timeslot)
        {
            // Change the way H1 is handled to have more user friendly values.
            if (timeslot == 0)
            {
                // On the first viewed column, H1 is shown as the SS bits rather than the raw byte.
                // The data state comes from SsBits, so the button reflects that field's validity.
                // For example, SsBits._10 is displayed as 0x08.
                var h1DisplayValue = new DbData<byte>(msOhInjection.OverheadByteValues[MsOverheadByteId.H1].Value) {State = msOhInjection.SsBits.State};
                // An SsBits value outside these four cases leaves the raw H1 byte copied in the
                // constructor above.
                switch (msOhInjection.SsBits.Value)
                {
                    case SsBits._00:
                        h1DisplayValue.Value = 0x00;
                        break;
                    case SsBits._01:
                        h1DisplayValue.Value = 0X04;
                        break;
                    case SsBits._10:
                        h1DisplayValue.Value = 0X08;
                        break;
                    case SsBits._11:
                        h1DisplayValue.Value = 0X0C;
                        break;
                }

                // The default stays the raw H1 default, while the value shown is the SS-bit
                // mapping; edits come back through OnExecuteH1Operation.
                m_msBytePresenters[MsOverheadByteId.H1][timeslot].SetDbDataInfo(h1DisplayValue, msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.H1], OhByteType.H1, OnExecuteH1Operation);
            }
            else
            {
                // Columns 1 and 2 show H1 as a plain byte and write it back generically.
                m_msBytePresenters[MsOverheadByteId.H1][timeslot].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.H1], msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.H1], OhByteType.Generic, GetMsByteGenericHandlerForTimeslot(timeslot));
            }

            // The remaining bytes up to D12 are generic in every column, using the column's
            // write-back handler.
            m_msBytePresenters[MsOverheadByteId.H2][timeslot].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.H2], msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.H2], OhByteType.Generic, GetMsByteGenericHandlerForTimeslot(timeslot));
            m_msBytePresenters[MsOverheadByteId.H3][timeslot].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.H3], msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.H3], OhByteType.Generic, GetMsByteGenericHandlerForTimeslot(timeslot));
            m_msBytePresenters[MsOverheadByteId.B2][timeslot].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.B2], msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.B2], OhByteType.Generic, GetMsByteGenericHandlerForTimeslot(timeslot));
            m_msBytePresenters[MsOverheadByteId.K1][timeslot].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.K1], msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.K1], OhByteType.Generic, GetMsByteGenericHandlerForTimeslot(timeslot));
            m_msBytePresenters[MsOverheadByteId.K2][timeslot].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.K2], msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.K2], OhByteType.Generic, GetMsByteGenericHandlerForTimeslot(timeslot));
            m_msBytePresenters[MsOverheadByteId.D4][timeslot].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D4], msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D4], OhByteType.Generic, GetMsByteGenericHandlerForTimeslot(timeslot));
            m_msBytePresenters[MsOverheadByteId.D5][timeslot].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D5], msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D5], OhByteType.Generic, GetMsByteGenericHandlerForTimeslot(timeslot));
            m_msBytePresenters[MsOverheadByteId.D6][timeslot].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D6], msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D6], OhByteType.Generic, GetMsByteGenericHandlerForTimeslot(timeslot));
            m_msBytePresenters[MsOverheadByteId.D7][timeslot].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D7], msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D7], OhByteType.Generic, GetMsByteGenericHandlerForTimeslot(timeslot));
            m_msBytePresenters[MsOverheadByteId.D8][timeslot].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D8], msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D8], OhByteType.Generic, GetMsByteGenericHandlerForTimeslot(timeslot));
            m_msBytePresenters[MsOverheadByteId.D9][timeslot].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D9], msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D9], OhByteType.Generic, GetMsByteGenericHandlerForTimeslot(timeslot));
            m_msBytePresenters[MsOverheadByteId.D10][timeslot].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D10], msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D10], OhByteType.Generic, GetMsByteGenericHandlerForTimeslot(timeslot));
            m_msBytePresenters[MsOverheadByteId.D11][timeslot].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D11], msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D11], OhByteType.Generic, GetMsByteGenericHandlerForTimeslot(timeslot));
            m_msBytePresenters[MsOverheadByteId.D12][timeslot].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D12], msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D12], OhByteType.Generic, GetMsByteGenericHandlerForTimeslot(timeslot));

            // S1 handling needs both the first column and timeslot 1, which matches
            // LoadDynamicByteNameStrings labelling this button S1 only when CurrentTimeslot is 1
            // or lower.
            if (CurrentTimeslot == 1 && timeslot == 0)
            {
                // OhByteType.S1 with OnExecuteS1Operation means the edit is read as two hex
                // digits, S1 bits plus a sync status index.
                m_msBytePresenters[MsOverheadByteId.S1Z1][timeslot].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.S1Z1], msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.S1Z1], OhByteType.S1, OnExecuteS1Operation);
            }
            else
            {
                // In every other column or timeslot the S1Z1 position is a plain byte written
                // through the column's generic handler.
                m_msBytePresenters[MsOverheadByteId.S1Z1][timeslot].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.S1Z1], msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.S1Z1], OhByteType.Generic, GetMsByteGenericHandlerForTimeslot(timeslot));
            }

            // M0M1Z2 stays generic even when it is labelled M0 or M1, so its label changes but its
            // editing does not.
            m_msBytePresenters[MsOverheadByteId.M0M1Z2][timeslot].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.M0M1Z2], msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.M0M1Z2], OhByteType.Generic, GetMsByteGenericHandlerForTimeslot(timeslot));
            m_msBytePresenters[MsOverheadByteId.E2][timeslot].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.E2], msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.E2], OhByteType.Generic, GetMsByteGenericHandlerForTimeslot(timeslot));

        }

        #endregion
    }
}
