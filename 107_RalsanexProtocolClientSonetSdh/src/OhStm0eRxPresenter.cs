/*
 * Presents received SDH STM-0e overhead bytes: it wires every high-order path, low-order path,
 * multiplex-section and regenerator-section byte in the view to a detail manager and to a numbered
 * view item, then subscribes to the overhead statistic and settings models. Each statistic handler
 * casts its model, reads one byte per id from the model's dictionary and pushes it into both the
 * view item and that byte's detail manager. The view must be connected before models are
 * delivered, because the handlers index the detail dictionaries and ViewItemList that
 * OnApplicationConnectView fills. The settings handler uses the numbering from that step once, to
 * restore which byte's detail was selected.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using System;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// The base class receives SonetSdhMode.Sdh, so all bytes are handled in SDH terms.
    /// </summary>
    public class OhStm0eRxPresenter
        : OhBaseRxPresenter
    {
        /// <summary>
        /// Filled from the model provider in OnApplicationConnectModels; only element 0 is
        /// subscribed to.
        /// </summary>
        private IList<IModelID> m_sectionOhStatisticList;
        /// <summary>
        /// Filled from the model provider in OnApplicationConnectModels; only element 0 is
        /// subscribed to.
        /// </summary>
        private IList<IModelID> m_lineOhStatisticList;

        /// <summary>
        /// Set on the first non-null settings delivery, whether or not a selection is restored, so
        /// the stored selection is applied at most once per presenter.
        /// </summary>
        private bool m_firstSelectedByteInitialized;
        #region IView
        /// <summary>
        /// Kept alongside the base class's copy so this class can reach the STM-0e specific byte
        /// items.
        /// </summary>
        private IOhStm0eRxView View
        {
            get;
            set;
        }

        /// <summary>
        /// Supplies the model ids for the hop, lop, settings and section/line statistic models.
        /// </summary>
        private IOhStm0eRxModelProvider ModelProvider
        {
            get;
            set;
        }

        /// <summary>
        /// Only LoTypeRx is read; it decides whether the low-order path part is subscribed and
        /// shown.
        /// </summary>
        private IOhSonetSdhControlRxLayoutParam LayoutParam
        {
            get;
            set;
        }
        #endregion IView
        #region Fields used to display data.
        /// <summary>
        /// One detail manager per high-order path byte, keyed by byte id; SetHopByte looks ids up
        /// here and throws if an id was not added in OnApplicationConnectView.
        /// </summary>
        private readonly Dictionary<PathOverheadByteId, OhByteDetailViewerManager> m_hopByteDetails = new Dictionary<PathOverheadByteId, OhByteDetailViewerManager>();
        /// <summary>
        /// Low-order path counterpart of the hop map; filled even when LoTypeRx is None, though it
        /// is then never updated.
        /// </summary>
        private readonly Dictionary<LowPathOverheadByteId, OhByteDetailViewerManager> m_lopByteDetails = new Dictionary<LowPathOverheadByteId, OhByteDetailViewerManager>();
        /// <summary>
        /// Regenerator-section byte managers, updated only by SetSectionByte.
        /// </summary>
        private readonly Dictionary<RsOverheadByteId, OhByteDetailViewerManager> m_sectionRsByteDetails = new Dictionary<RsOverheadByteId, OhByteDetailViewerManager>();
        /// <summary>
        /// Multiplex-section byte managers; H1, H2 and H3 are stored here but created with
        /// OhByteLayer.Hop.
        /// </summary>
        private readonly Dictionary<MsOverheadByteId, OhByteDetailViewerManager> m_lineMsByteDetails = new Dictionary<MsOverheadByteId, OhByteDetailViewerManager>();
        #endregion Fields used to display data.
        #region ctors/dtor
        public OhStm0eRxPresenter(
            IOhStm0eRxView view
            , IOhStm0eRxModelProvider modelProvider
            , IModelDistributionManagerFactory modelDistributionManager
            , IViewItemPresenterFactory viewItemPresenterFactory
            , IOhSonetSdhControlRxLayoutParam layoutParam)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, SonetSdhMode.Sdh)
        {
            // Each guard throws for a null argument before any property is assigned.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
        }
        #endregion ctors/dtor

        [CoverageExcludeAttribute]
        protected override void OnApplicationConnectView()
        {
            // Byte names are set first, so every item carries its localized name before it is
            // registered below.
            LoadDynamicByteNameStrings();
            // Each manager pairs a view item with its layer and detail callback; most bytes use
            // ShowGenericOhByteDetail, while G1, V5, H1 and S1Z1 get their own decoders.
            m_hopByteDetails.Add(PathOverheadByteId.B3, new OhByteDetailViewerManager(View.HopB3, OhByteLayer.Hop, ShowGenericOhByteDetail));
            m_hopByteDetails.Add(PathOverheadByteId.C2, new OhByteDetailViewerManager(View.HopC2, OhByteLayer.Hop, ShowGenericOhByteDetail));
            m_hopByteDetails.Add(PathOverheadByteId.F2, new OhByteDetailViewerManager(View.HopF2, OhByteLayer.Hop, ShowGenericOhByteDetail));
            m_hopByteDetails.Add(PathOverheadByteId.G1, new OhByteDetailViewerManager(View.HopG1, OhByteLayer.Hop, ShowG1OhByteDetail));
            m_hopByteDetails.Add(PathOverheadByteId.H4, new OhByteDetailViewerManager(View.HopH4, OhByteLayer.Hop, ShowGenericOhByteDetail));
            m_hopByteDetails.Add(PathOverheadByteId.J1, new OhByteDetailViewerManager(View.HopJ1, OhByteLayer.Hop, ShowGenericOhByteDetail));
            m_hopByteDetails.Add(PathOverheadByteId.N1, new OhByteDetailViewerManager(View.HopN1, OhByteLayer.Hop, ShowGenericOhByteDetail));
            m_hopByteDetails.Add(PathOverheadByteId.F3, new OhByteDetailViewerManager(View.HopF3, OhByteLayer.Hop, ShowGenericOhByteDetail));
            m_hopByteDetails.Add(PathOverheadByteId.K3, new OhByteDetailViewerManager(View.HopK3, OhByteLayer.Hop, ShowGenericOhByteDetail));

            // The low-order entries are created unconditionally, independent of the LoTypeRx check
            // made later when models connect.
            m_lopByteDetails.Add(LowPathOverheadByteId.V5, new OhByteDetailViewerManager(View.LopV5, OhByteLayer.Lop, ShowV5OhByteDetail));
            m_lopByteDetails.Add(LowPathOverheadByteId.J2, new OhByteDetailViewerManager(View.LopJ2, OhByteLayer.Lop, ShowGenericOhByteDetail));
            m_lopByteDetails.Add(LowPathOverheadByteId.N2, new OhByteDetailViewerManager(View.LopN2, OhByteLayer.Lop, ShowGenericOhByteDetail));
            m_lopByteDetails.Add(LowPathOverheadByteId.K4, new OhByteDetailViewerManager(View.LopK4, OhByteLayer.Lop, ShowGenericOhByteDetail));

            // H1 to H3 are given OhByteLayer.Hop, and H1 uses ShowH1OhByteDetail, while the other
            // section bytes are tagged Ms.
            m_lineMsByteDetails.Add(MsOverheadByteId.H1, new OhByteDetailViewerManager(View.MsH1, OhByteLayer.Hop, ShowH1OhByteDetail));
            m_lineMsByteDetails.Add(MsOverheadByteId.H2, new OhByteDetailViewerManager(View.MsH2, OhByteLayer.Hop, ShowGenericOhByteDetail));
            m_lineMsByteDetails.Add(MsOverheadByteId.H3, new OhByteDetailViewerManager(View.MsH3, OhByteLayer.Hop, ShowGenericOhByteDetail));
            m_lineMsByteDetails.Add(MsOverheadByteId.B2, new OhByteDetailViewerManager(View.MsB2, OhByteLayer.Ms, ShowGenericOhByteDetail));
            m_lineMsByteDetails.Add(MsOverheadByteId.K1, new OhByteDetailViewerManager(View.MsK1, OhByteLayer.Ms, ShowGenericOhByteDetail));
            m_lineMsByteDetails.Add(MsOverheadByteId.K2, new OhByteDetailViewerManager(View.MsK2, OhByteLayer.Ms, ShowGenericOhByteDetail));
            m_lineMsByteDetails.Add(MsOverheadByteId.D4, new OhByteDetailViewerManager(View.MsD4, OhByteLayer.Ms, ShowGenericOhByteDetail));
            m_lineMsByteDetails.Add(MsOverheadByteId.D5, new OhByteDetailViewerManager(View.MsD5, OhByteLayer.Ms, ShowGenericOhByteDetail));
            m_lineMsByteDetails.Add(MsOverheadByteId.D6, new OhByteDetailViewerManager(View.MsD6, OhByteLayer.Ms, ShowGenericOhByteDetail));
            m_lineMsByteDetails.Add(MsOverheadByteId.D7, new OhByteDetailViewerManager(View.MsD7, OhByteLayer.Ms, ShowGenericOhByteDetail));
            m_lineMsByteDetails.Add(MsOverheadByteId.D8, new OhByteDetailViewerManager(View.MsD8, OhByteLayer.Ms, ShowGenericOhByteDetail));
            m_lineMsByteDetails.Add(MsOverheadByteId.D9, new OhByteDetailViewerManager(View.MsD9, OhByteLayer.Ms, ShowGenericOhByteDetail));
            m_lineMsByteDetails.Add(MsOverheadByteId.D10, new OhByteDetailViewerManager(View.MsD10, OhByteLayer.Ms, ShowGenericOhByteDetail));
            m_lineMsByteDetails.Add(MsOverheadByteId.D11, new OhByteDetailViewerManager(View.MsD11, OhByteLayer.Ms, ShowGenericOhByteDetail));
            m_lineMsByteDetails.Add(MsOverheadByteId.D12, new OhByteDetailViewerManager(View.MsD12, OhByteLayer.Ms, ShowGenericOhByteDetail));
            m_lineMsByteDetails.Add(MsOverheadByteId.S1Z1, new OhByteDetailViewerManager(View.MsS1Z1, OhByteLayer.Ms, ShowS1OhByteDetail));
            m_lineMsByteDetails.Add(MsOverheadByteId.M0M1Z2, new OhByteDetailViewerManager(View.MsM0M1Z2, OhByteLayer.Ms, ShowGenericOhByteDetail));
            m_lineMsByteDetails.Add(MsOverheadByteId.E2, new OhByteDetailViewerManager(View.MsE2, OhByteLayer.Ms, ShowGenericOhByteDetail));

            // All regenerator-section bytes, including J0Z0, go through the generic detail
            // callback.
            m_sectionRsByteDetails.Add(RsOverheadByteId.A1, new OhByteDetailViewerManager(View.RsA1, OhByteLayer.Rs, ShowGenericOhByteDetail));
            m_sectionRsByteDetails.Add(RsOverheadByteId.A2, new OhByteDetailViewerManager(View.RsA2, OhByteLayer.Rs, ShowGenericOhByteDetail));
            m_sectionRsByteDetails.Add(RsOverheadByteId.J0Z0, new OhByteDetailViewerManager(View.RsJ0Z0, OhByteLayer.Rs, ShowGenericOhByteDetail));
            m_sectionRsByteDetails.Add(RsOverheadByteId.B1, new OhByteDetailViewerManager(View.RsB1, OhByteLayer.Rs, ShowGenericOhByteDetail));
            m_sectionRsByteDetails.Add(RsOverheadByteId.E1, new OhByteDetailViewerManager(View.RsE1, OhByteLayer.Rs, ShowGenericOhByteDetail));
            m_sectionRsByteDetails.Add(RsOverheadByteId.F1, new OhByteDetailViewerManager(View.RsF1, OhByteLayer.Rs, ShowGenericOhByteDetail));
            m_sectionRsByteDetails.Add(RsOverheadByteId.D1, new OhByteDetailViewerManager(View.RsD1, OhByteLayer.Rs, ShowGenericOhByteDetail));
            m_sectionRsByteDetails.Add(RsOverheadByteId.D2, new OhByteDetailViewerManager(View.RsD2, OhByteLayer.Rs, ShowGenericOhByteDetail));
            m_sectionRsByteDetails.Add(RsOverheadByteId.D3, new OhByteDetailViewerManager(View.RsD3, OhByteLayer.Rs, ShowGenericOhByteDetail));

            // Ids are handed out in the exact order below and are the numbers stored as
            // ViewedByteDetailIndex: hop bytes take 0 to 8, lop 9 to 12, MS 13 to 30 and RS 31 to
            // 39, so 40 items in total. Reordering these lines changes which byte a saved index
            // selects.
            int id = 0;
            this.ViewItemList.Add(View.HopB3, id++);
            this.ViewItemList.Add(View.HopC2, id++);
            this.ViewItemList.Add(View.HopF2, id++);
            this.ViewItemList.Add(View.HopG1, id++);
            this.ViewItemList.Add(View.HopH4, id++);
            this.ViewItemList.Add(View.HopJ1, id++);
            this.ViewItemList.Add(View.HopN1, id++);
            this.ViewItemList.Add(View.HopF3, id++);
            this.ViewItemList.Add(View.HopK3, id++);
            this.ViewItemList.Add(View.LopV5, id++);
            this.ViewItemList.Add(View.LopJ2, id++);
            this.ViewItemList.Add(View.LopN2, id++);
            this.ViewItemList.Add(View.LopK4, id++);
            this.ViewItemList.Add(View.MsH1, id++);
            this.ViewItemList.Add(View.MsH2, id++);
            this.ViewItemList.Add(View.MsH3, id++);
            this.ViewItemList.Add(View.MsB2, id++);
            this.ViewItemList.Add(View.MsK1, id++);
            this.ViewItemList.Add(View.MsK2, id++);
            this.ViewItemList.Add(View.MsD4, id++);
            this.ViewItemList.Add(View.MsD5, id++);
            this.ViewItemList.Add(View.MsD6, id++);
            this.ViewItemList.Add(View.MsD7, id++);
            this.ViewItemList.Add(View.MsD8, id++);
            this.ViewItemList.Add(View.MsD9, id++);
            this.ViewItemList.Add(View.MsD10, id++);
            this.ViewItemList.Add(View.MsD11, id++);
            this.ViewItemList.Add(View.MsD12, id++);
            this.ViewItemList.Add(View.MsS1Z1, id++);
            this.ViewItemList.Add(View.MsM0M1Z2, id++);
            this.ViewItemList.Add(View.MsE2, id++);
            this.ViewItemList.Add(View.RsA1, id++);
            this.ViewItemList.Add(View.RsA2, id++);
            this.ViewItemList.Add(View.RsJ0Z0, id++);
            this.ViewItemList.Add(View.RsB1, id++);
            this.ViewItemList.Add(View.RsE1, id++);
            this.ViewItemList.Add(View.RsF1, id++);
            this.ViewItemList.Add(View.RsD1, id++);
            this.ViewItemList.Add(View.RsD2, id++);
            this.ViewItemList.Add(View.RsD3, id++);
        }

        [CoverageExcludeAttribute]
        protected override void OnApplicationConnectModels()
        {
            // Hop statistics and settings are always subscribed, with instant delivery.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.HopOhStatisticRxID).To(HopOhStatisticRxHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.OhSettingsID).To(OhSettingsHandler).At(DeliveryRate.Instant));
            // With LoType.None the low-order part is hidden and no lop statistics arrive, so
            // LopOhStatisticRxHandler never runs.
            if (LayoutParam.LoTypeRx != LoType.None)
            {
                //This is to use custom LOP V5 decode which will display the human readable SDH/SONET byte.
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopOhStatisticRxID).To(LopOhStatisticRxHandler).At(DeliveryRate.Instant));

                // Set only after the subscription is added in this branch.
                View.LopVisible = true;
            }
            else
            {
                View.LopVisible = false;
            }

            // Both provider lists must have at least one element, or the indexing below fails; any
            // further ids in them stay unsubscribed.
            m_sectionOhStatisticList = ModelProvider.RsOhStatisticRxID;
            m_lineOhStatisticList = ModelProvider.MsOhStatisticRxID;

            // Section (RS) and line (MS) statistics each come from the first model id of their
            // list.
            ModelDistributionOrder.Add(Distribution.Of(m_sectionOhStatisticList[0]).To(SectionOhStatisticRxHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_lineOhStatisticList[0]).To(LineOhStatisticRxHandler).At(DeliveryRate.Instant));
        }

        /// <summary>
        /// Nothing is released here; the dictionaries and ViewItemList keep their entries.
        /// </summary>
        [CoverageExcludeAttribute]
        protected override void OnApplicationDisconnectView()
        {
        }

        /// <summary>
        /// Subscriptions are not undone here.
        /// </summary>
        [CoverageExcludeAttribute]
        protected override void OnApplicationDisconnectModels()
        {
        }

        #region Main Handler
        /// <summary>
        /// Restores the byte whose detail was last viewed. Example: a first settings model with
        /// ViewedByteDetailIndex editable and equal to 13 marks MsH1 as selected, by the numbering
        /// in OnApplicationConnectView.
        /// </summary>
        private void OhSettingsHandler(IModelID modelID, IDbObject dataModel)
        {
            // A model of another type is ignored and leaves the one-time flag untouched.
            IDbOhSettings ohSettings = dataModel as IDbOhSettings;
            if (ohSettings != null)
            {
                if (!m_firstSelectedByteInitialized)
                {
                    // The flag is set before the state and range checks, so a first delivery that
                    // is not editable or out of range still blocks all later restores.
                    m_firstSelectedByteInitialized = true;
                    if (ohSettings.ViewedByteDetailIndex.State == DataState.Editable)
                    {
                        int configSelectedHop = ohSettings.ViewedByteDetailIndex.Value;

                        // Negative indices and indices of 40 or more are dropped silently; with 40
                        // items, 39 (RsD3) is the highest one accepted.
                        if ((configSelectedHop >= 0) && (configSelectedHop < ViewItemList.Count))
                        {
                            // Linear search by value, because ViewItemList is keyed by view item,
                            // not by id.
                            foreach (KeyValuePair<IOhByteDisplayViewItem, int> kvp in ViewItemList)
                            {
                                if (kvp.Value == configSelectedHop)
                                {
                                    // Only the first matching item is marked; the loop stops
                                    // there.
                                    kvp.Key.Status = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Non-matching model types are ignored; a matching one updates all nine hop bytes at once.
        /// </summary>
        private void HopOhStatisticRxHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbBasePathOhStatisticRx hopOhStatisticRx = dataModel as IDbBasePathOhStatisticRx;
            if (hopOhStatisticRx != null)
            {
                ConfigureHopByte(hopOhStatisticRx);
            }
        }

        /// <summary>
        /// Only subscribed when LoTypeRx is not None.
        /// </summary>
        private void LopOhStatisticRxHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbLpOhStatisticRx lopOhStatisticRx = dataModel as IDbLpOhStatisticRx;
            if (lopOhStatisticRx != null)
            {
                ConfigureLopByte(lopOhStatisticRx);
            }
        }

        /// <summary>
        /// Receives the RS statistic for the first id of m_sectionOhStatisticList.
        /// </summary>
        private void SectionOhStatisticRxHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbRsOhStatisticRx rsOhStatisticRx = dataModel as IDbRsOhStatisticRx;

            if (rsOhStatisticRx != null)
            {
                ConfigureSectionByte(rsOhStatisticRx);
            }
        }

        /// <summary>
        /// Receives the MS statistic for the first id of m_lineOhStatisticList.
        /// </summary>
        private void LineOhStatisticRxHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbMsOhStatisticRx msOhStatisticRx = dataModel as IDbMsOhStatisticRx;

            if (msOhStatisticRx != null)
            {
                ConfigureLineByte(msOhStatisticRx);
            }
        }
        #endregion Main Handler

        #region Implemention methods
        /// <summary>
        /// Only bytes with a localized name are set here; A1, A2, H1 to H3 and B2 keep whatever
        /// name the view gives them. Combined bytes take one resource: J0Z0 gets J0, S1Z1 gets S1
        /// and M0M1Z2 gets M0.
        /// </summary>
        private void LoadDynamicByteNameStrings()
        {
            View.RsJ0Z0.ByteName = LanguageResources.J0;
            View.RsD3.ByteName = LanguageResources.D3;
            View.RsD2.ByteName = LanguageResources.D2;
            View.RsD1.ByteName = LanguageResources.D1;
            View.RsF1.ByteName = LanguageResources.F1;
            View.RsE1.ByteName = LanguageResources.E1;
            View.RsB1.ByteName = LanguageResources.B1;
            View.MsK1.ByteName = LanguageResources.K1;
            View.MsK2.ByteName = LanguageResources.K2;
            View.MsD4.ByteName = LanguageResources.D4;
            View.MsD5.ByteName = LanguageResources.D5;
            View.MsD6.ByteName = LanguageResources.D6;
            View.MsD7.ByteName = LanguageResources.D7;
            View.MsD8.ByteName = LanguageResources.D8;
            View.MsD9.ByteName = LanguageResources.D9;
            View.MsD10.ByteName = LanguageResources.D10;
            View.MsD11.ByteName = LanguageResources.D11;
            View.MsD12.ByteName = LanguageResources.D12;
            View.MsE2.ByteName = LanguageResources.E2;
            View.MsS1Z1.ByteName = LanguageResources.S1;
            View.MsM0M1Z2.ByteName = LanguageResources.M0;
        }

        private void ConfigureHopByte(IDbBasePathOhStatisticRx hopOhStatistic)
        {
            // The model dictionary must hold every one of the nine ids below, or the lookup in
            // SetHopByte throws.
            IDictionary<PathOverheadByteId, IDbData<byte>> bytes = hopOhStatistic.OverheadByteValues;

            SetHopByte(PathOverheadByteId.B3, this.View.HopB3, bytes);
            SetHopByte(PathOverheadByteId.C2, this.View.HopC2, bytes);
            SetHopByte(PathOverheadByteId.F2, this.View.HopF2, bytes);
            SetHopByte(PathOverheadByteId.G1, this.View.HopG1, bytes);
            SetHopByte(PathOverheadByteId.H4, this.View.HopH4, bytes);
            SetHopByte(PathOverheadByteId.J1, this.View.HopJ1, bytes);
            SetHopByte(PathOverheadByteId.N1, this.View.HopN1, bytes);
            SetHopByte(PathOverheadByteId.F3, this.View.HopF3, bytes);
            SetHopByte(PathOverheadByteId.K3, this.View.HopK3, bytes);
        }

        /// <summary>
        /// Writes one byte to its view item through the base class's SetByte, then hands the same
        /// value to the byte's detail manager.
        /// </summary>
        private void SetHopByte(PathOverheadByteId id, IOhByteDisplayViewItem viewItem, IDictionary<PathOverheadByteId, IDbData<byte>> bytes)
        {
            // Dictionary indexing throws if the model lacks this id.
            IDbData<byte> modelByte = bytes[id];

            SetByte(viewItem, modelByte);
            m_hopByteDetails[id].SetValue(modelByte);

            // Only the hop path refreshes the detail view, and only for the currently selected
            // item; other items just keep the value until they are selected.
            if (viewItem.Status)
            {
                m_hopByteDetails[id].UpdateView();
            }
        }

        private void ConfigureLopByte(IDbLpOhStatisticRx lopOhStatisticRx)
        {
            // All four low-order ids must be present in the model dictionary.
            IDictionary<LowPathOverheadByteId, IDbData<byte>> bytes = lopOhStatisticRx.OverheadByteValues;

            SetLopByte(LowPathOverheadByteId.V5, this.View.LopV5, bytes);
            SetLopByte(LowPathOverheadByteId.J2, this.View.LopJ2, bytes);
            SetLopByte(LowPathOverheadByteId.N2, this.View.LopN2, bytes);
            SetLopByte(LowPathOverheadByteId.K4, this.View.LopK4, bytes);
        }

        /// <summary>
        /// Unlike SetHopByte, this stores the value in the detail manager without calling
        /// UpdateView.
        /// </summary>
        private void SetLopByte(LowPathOverheadByteId id, IOhByteDisplayViewItem viewItem, IDictionary<LowPathOverheadByteId, IDbData<byte>> bytes)
        {
            IDbData<byte> modelByte = bytes[id];

            SetByte(viewItem, modelByte);
            m_lopByteDetails[id].SetValue(modelByte);
        }

        /// <summary>
        /// All nine RS ids must be present in the model dictionary.
        /// </summary>
        private void ConfigureSectionByte(IDbRsOhStatisticRx rsOhStatisticRx)
        {
            IDictionary<RsOverheadByteId, IDbData<byte>> bytes = rsOhStatisticRx.OverheadByteValues;

            SetSectionByte(RsOverheadByteId.A1, this.View.RsA1, bytes);
            SetSectionByte(RsOverheadByteId.A2, this.View.RsA2, bytes);
            SetSectionByte(RsOverheadByteId.J0Z0, this.View.RsJ0Z0, bytes);
            SetSectionByte(RsOverheadByteId.B1, this.View.RsB1, bytes);
            SetSectionByte(RsOverheadByteId.E1, this.View.RsE1, bytes);
            SetSectionByte(RsOverheadByteId.F1, this.View.RsF1, bytes);
            SetSectionByte(RsOverheadByteId.D1, this.View.RsD1, bytes);
            SetSectionByte(RsOverheadByteId.D2, this.View.RsD2, bytes);
            SetSectionByte(RsOverheadByteId.D3, this.View.RsD3, bytes);
        }

        /// <summary>
        /// Stores the value but does not call UpdateView on the detail manager, even for a selected
        /// item.
        /// </summary>
        private void SetSectionByte(RsOverheadByteId id, IOhByteDisplayViewItem viewItem, IDictionary<RsOverheadByteId, IDbData<byte>> bytes)
        {
            IDbData<byte> modelByte = bytes[id];

            SetByte(viewItem, modelByte);
            m_sectionRsByteDetails[id].SetValue(modelByte);
        }

        /// <summary>
        /// All eighteen MS ids, including the H1 to H3 pointer bytes, must be present in the model
        /// dictionary.
        /// </summary>
        private void ConfigureLineByte(IDbMsOhStatisticRx msOhStatisticRx)
        {
            IDictionary<MsOverheadByteId, IDbData<byte>> bytes = msOhStatisticRx.OverheadByteValues;

            SetMsByte(MsOverheadByteId.H1, this.View.MsH1, bytes);
            SetMsByte(MsOverheadByteId.H2, this.View.MsH2, bytes);
            SetMsByte(MsOverheadByteId.H3, this.View.MsH3, bytes);
            SetMsByte(MsOverheadByteId.B2, this.View.MsB2, bytes);
            SetMsByte(MsOverheadByteId.K1, this.View.MsK1, bytes);
            SetMsByte(MsOverheadByteId.K2, this.View.MsK2, bytes);
            SetMsByte(MsOverheadByteId.D4, this.View.MsD4, bytes);
            SetMsByte(MsOverheadByteId.D5, this.View.MsD5, bytes);
            SetMsByte(MsOverheadByteId.D6, this.View.MsD6, bytes);
            SetMsByte(MsOverheadByteId.D7, this.View.MsD7, bytes);
            SetMsByte(MsOverheadByteId.D8, this.View.MsD8, bytes);
            SetMsByte(MsOverheadByteId.D9, this.View.MsD9, bytes);
            SetMsByte(MsOverheadByteId.D10, this.View.MsD10, bytes);
            SetMsByte(MsOverheadByteId.D11, this.View.MsD11, bytes);
            SetMsByte(MsOverheadByteId.D12, this.View.MsD12, bytes);
            SetMsByte(MsOverheadByteId.S1Z1, this.View.MsS1Z1, bytes);
            SetMsByte(MsOverheadByteId.M0M1Z2, this.View.MsM0M1Z2, bytes);
            SetMsByte(MsOverheadByteId.E2, this.View.MsE2, bytes);
        }

        /// <summary>
        /// Same pattern as SetSectionByte: the view item and the detail manager get the value, and
        /// no detail view refresh is made.
        /// </summary>
        private void SetMsByte(MsOverheadByteId id, IOhByteDisplayViewItem viewItem, IDictionary<MsOverheadByteId, IDbData<byte>> bytes)
        {
            IDbData<byte> modelByte = bytes[id];

            SetByte(viewItem, modelByte);
            m_lineMsByteDetails[id].SetValue(modelByte);
        }
        #endregion Implemention Methods
    }
}
