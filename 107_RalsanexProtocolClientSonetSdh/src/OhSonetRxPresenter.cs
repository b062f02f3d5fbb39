/*
 * Drives a SONET receive overhead display by binding view items for the path, low-order path, line
 * and section overhead bytes to detail viewers, subscribing to overhead statistic models, and
 * pushing each received byte value into its view item and detail viewer. The high-order path
 * statistics and the settings model are subscribed when models connect, and the low-order path
 * statistics only when the provider supplies an ID. Section and line statistics are kept as
 * per-timeslot lists. The settings handler subscribes the entry for the current receive timeslot
 * and, whenever the timeslot changes, swaps those subscriptions and relabels the bytes. Timeslot
 * edits made by the user are passed to the settings operation rather than applied directly.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.SonetSdh
{
/// <summary>
/// Relies on the base class for ViewItemList, CurrentTimeslot, ModelDistributionOrder and SetByte;
/// the mode passed to the base is fixed to Sonet.
/// </summary>
public class OhSonetRxPresenter : OhBaseRxPresenter
{
    /// <summary>
    /// Per-layer maps from an overhead byte id to the manager that holds its value and detail
    /// handler. They are filled once in OnApplicationConnectView and read by the Set...Byte methods
    /// through the indexer, so every id those methods pass must have been added here.
    /// </summary>
    private readonly Dictionary<PathOverheadByteId, OhByteDetailViewerManager> m_hopByteDetails = new Dictionary<PathOverheadByteId, OhByteDetailViewerManager>();
    private readonly Dictionary<LowPathOverheadByteId, OhByteDetailViewerManager> m_lopByteDetails = new Dictionary<LowPathOverheadByteId, OhByteDetailViewerManager>();
    private readonly Dictionary<RsOverheadByteId, OhByteDetailViewerManager> m_sectionRsByteDetails = new Dictionary<RsOverheadByteId, OhByteDetailViewerManager>();
    private readonly Dictionary<MsOverheadByteId, OhByteDetailViewerManager> m_lineMsByteDetails = new Dictionary<MsOverheadByteId, OhByteDetailViewerManager>();
    /// <summary>
    /// Section statistic model IDs per timeslot: entry n-1 belongs to timeslot n, so timeslot 1
    /// uses index 0. Assigned in OnApplicationConnectModels and read only by OhSettingsHandler.
    /// </summary>
    private IList<IModelID> m_sectionOhStatisticList;
    /// <summary>
    /// Line statistic model IDs, indexed the same way as the section list (timeslot minus one).
    /// </summary>
    private IList<IModelID> m_lineOhStatisticList;
    /// <summary>
    /// Set on the first settings model, so the timeslot range check and the restore of the viewed
    /// byte detail run only once.
    /// </summary>
    private bool m_timeslotInitialized = false;

    private IOhSonetRxView View { get; set; }
    private IOhSonetRxModelProvider ModelProvider { get; set; }
    /// <summary>
    /// Created in OnRegisterViewItemPresenter. OhSettingsHandler calls SetDbData on it without a
    /// null check, so registration has to happen before the first settings model is delivered.
    /// </summary>
    private IDbDataValueTextViewItemPresenter m_timeslotPresenter;
    private IOhSonetSdhControlRxLayoutParam LayoutParam {get;set;}

    public OhSonetRxPresenter (
        IOhSonetRxView view, 
        IOhSonetRxModelProvider modelProvider, 
        IModelDistributionManagerFactory modelDistributionManager, 
        IViewItemPresenterFactory viewItemPresenterFactory, 
        IOhSonetSdhControlRxLayoutParam layoutParam
        ) 
        : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, SonetSdhMode.Sonet)
    {
        // These three are checked here; the factories go straight to the base without a check in
        // this class.
        Guard.ThrowIfParamNull(view, "view");
        Guard.ThrowIfParamNull(modelProvider, "modelProvider");
        Guard.ThrowIfParamNull(layoutParam, "layoutParam");
        View = view;
        ModelProvider = modelProvider;
        LayoutParam = layoutParam;
    }


    /// <summary>
    /// Builds the byte-id-to-detail-manager maps and gives every overhead view item a fixed
    /// position in ViewItemList. Most bytes use the generic detail handler. G1, V5 and H1 get
    /// dedicated handlers, and S1Z1 starts with the generic one until LoadDynamicByteNameStrings
    /// picks its handler for the current timeslot.
    /// </summary>
    [CoverageExclude]
    protected override void OnApplicationConnectView ()
    {
        // fill in all overhead views
        // hop layer
        m_hopByteDetails.Add(PathOverheadByteId.B3, new OhByteDetailViewerManager(View.HopB3, OhByteLayer.Hop, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_hopByteDetails.Add(PathOverheadByteId.C2, new OhByteDetailViewerManager(View.HopC2, OhByteLayer.Hop, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_hopByteDetails.Add(PathOverheadByteId.F2, new OhByteDetailViewerManager(View.HopF2, OhByteLayer.Hop, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_hopByteDetails.Add(PathOverheadByteId.G1, new OhByteDetailViewerManager(View.HopG1, OhByteLayer.Hop, new OhByteDetailViewerHandler(ShowG1OhByteDetail)));
        m_hopByteDetails.Add(PathOverheadByteId.H4, new OhByteDetailViewerManager(View.HopH4, OhByteLayer.Hop, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_hopByteDetails.Add(PathOverheadByteId.J1, new OhByteDetailViewerManager(View.HopJ1, OhByteLayer.Hop, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_hopByteDetails.Add(PathOverheadByteId.N1, new OhByteDetailViewerManager(View.HopN1, OhByteLayer.Hop, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        // The F3 and K3 ids are paired with the HopZ3 and HopZ4 view items. ConfigureHopByte uses
        // the same pairs, so the value shown and the detail manager refer to the same item.
        m_hopByteDetails.Add(PathOverheadByteId.F3, new OhByteDetailViewerManager(View.HopZ3, OhByteLayer.Hop, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_hopByteDetails.Add(PathOverheadByteId.K3, new OhByteDetailViewerManager(View.HopZ4, OhByteLayer.Hop, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));

        // low layer
        m_lopByteDetails.Add(LowPathOverheadByteId.V5, new OhByteDetailViewerManager(View.LopV5, OhByteLayer.Lop, new OhByteDetailViewerHandler(ShowV5OhByteDetail)));
        m_lopByteDetails.Add(LowPathOverheadByteId.J2, new OhByteDetailViewerManager(View.LopJ2, OhByteLayer.Lop, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        // N2 and K4 are likewise shown in the LopZ6 and LopZ7 items, matching the pairs in
        // ConfigureLopByte.
        m_lopByteDetails.Add(LowPathOverheadByteId.N2, new OhByteDetailViewerManager(View.LopZ6, OhByteLayer.Lop, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_lopByteDetails.Add(LowPathOverheadByteId.K4, new OhByteDetailViewerManager(View.LopZ7, OhByteLayer.Lop, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));

        // line layer
        m_lineMsByteDetails.Add(MsOverheadByteId.H1, new OhByteDetailViewerManager(View.LineH1, OhByteLayer.Hop, new OhByteDetailViewerHandler(ShowH1OhByteDetail)));
        m_lineMsByteDetails.Add(MsOverheadByteId.H2, new OhByteDetailViewerManager(View.LineH2, OhByteLayer.Hop, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_lineMsByteDetails.Add(MsOverheadByteId.H3, new OhByteDetailViewerManager(View.LineH3, OhByteLayer.Hop, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));

        m_lineMsByteDetails.Add(MsOverheadByteId.B2, new OhByteDetailViewerManager(View.LineB2, OhByteLayer.Ms, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_lineMsByteDetails.Add(MsOverheadByteId.K1, new OhByteDetailViewerManager(View.LineK1, OhByteLayer.Ms, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_lineMsByteDetails.Add(MsOverheadByteId.K2, new OhByteDetailViewerManager(View.LineK2, OhByteLayer.Ms, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));

        m_lineMsByteDetails.Add(MsOverheadByteId.D4, new OhByteDetailViewerManager(View.LineD4, OhByteLayer.Ms, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_lineMsByteDetails.Add(MsOverheadByteId.D5, new OhByteDetailViewerManager(View.LineD5, OhByteLayer.Ms, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_lineMsByteDetails.Add(MsOverheadByteId.D6, new OhByteDetailViewerManager(View.LineD6, OhByteLayer.Ms, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_lineMsByteDetails.Add(MsOverheadByteId.D7, new OhByteDetailViewerManager(View.LineD7, OhByteLayer.Ms, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_lineMsByteDetails.Add(MsOverheadByteId.D8, new OhByteDetailViewerManager(View.LineD8, OhByteLayer.Ms, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_lineMsByteDetails.Add(MsOverheadByteId.D9, new OhByteDetailViewerManager(View.LineD9, OhByteLayer.Ms, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_lineMsByteDetails.Add(MsOverheadByteId.D10, new OhByteDetailViewerManager(View.LineD10, OhByteLayer.Ms, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_lineMsByteDetails.Add(MsOverheadByteId.D11, new OhByteDetailViewerManager(View.LineD11, OhByteLayer.Ms, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_lineMsByteDetails.Add(MsOverheadByteId.D12, new OhByteDetailViewerManager(View.LineD12, OhByteLayer.Ms, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));

        // S1Z1 is registered with the generic handler here. LoadDynamicByteNameStrings replaces it
        // with the S1 handler on timeslot 1 and puts the generic one back on any other timeslot.
        m_lineMsByteDetails.Add(MsOverheadByteId.S1Z1, new OhByteDetailViewerManager(View.LineS1Z1, OhByteLayer.Ms, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_lineMsByteDetails.Add(MsOverheadByteId.M0M1Z2, new OhByteDetailViewerManager(View.LineM0M1Z2, OhByteLayer.Ms, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_lineMsByteDetails.Add(MsOverheadByteId.E2, new OhByteDetailViewerManager(View.LineE2, OhByteLayer.Ms, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));


        // section layer
        m_sectionRsByteDetails.Add(RsOverheadByteId.A1, new OhByteDetailViewerManager(View.SectionA1, OhByteLayer.Rs, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_sectionRsByteDetails.Add(RsOverheadByteId.A2, new OhByteDetailViewerManager(View.SectionA2, OhByteLayer.Rs, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_sectionRsByteDetails.Add(RsOverheadByteId.J0Z0, new OhByteDetailViewerManager(View.SectionJ0Z0, OhByteLayer.Rs, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_sectionRsByteDetails.Add(RsOverheadByteId.B1, new OhByteDetailViewerManager(View.SectionB1, OhByteLayer.Rs, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_sectionRsByteDetails.Add(RsOverheadByteId.E1, new OhByteDetailViewerManager(View.SectionE1, OhByteLayer.Rs, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_sectionRsByteDetails.Add(RsOverheadByteId.F1, new OhByteDetailViewerManager(View.SectionF1, OhByteLayer.Rs, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_sectionRsByteDetails.Add(RsOverheadByteId.D1, new OhByteDetailViewerManager(View.SectionD1, OhByteLayer.Rs, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_sectionRsByteDetails.Add(RsOverheadByteId.D2, new OhByteDetailViewerManager(View.SectionD2, OhByteLayer.Rs, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));
        m_sectionRsByteDetails.Add(RsOverheadByteId.D3, new OhByteDetailViewerManager(View.SectionD3, OhByteLayer.Rs, new OhByteDetailViewerHandler(ShowGenericOhByteDetail)));

        int index = 0;
        ViewItemList.Add(View.HopB3,index++);
        ViewItemList.Add(View.HopC2,index++);
        ViewItemList.Add(View.HopF2,index++);
        ViewItemList.Add(View.HopG1,index++);
        ViewItemList.Add(View.HopH4,index++);
        ViewItemList.Add(View.HopJ1,index++);
        ViewItemList.Add(View.HopN1,index++);
        ViewItemList.Add(View.HopZ3,index++);
        ViewItemList.Add(View.HopZ4,index++);
        ViewItemList.Add(View.LopV5,index++);
        ViewItemList.Add(View.LopJ2,index++);
        ViewItemList.Add(View.LopZ6,index++);
        ViewItemList.Add(View.LopZ7,index++);
        ViewItemList.Add(View.LineH1,index++);
        ViewItemList.Add(View.LineH2,index++);
        ViewItemList.Add(View.LineH3,index++);
        ViewItemList.Add(View.LineB2,index++);
        ViewItemList.Add(View.LineK1,index++);
        ViewItemList.Add(View.LineK2,index++);
        ViewItemList.Add(View.LineD4,index++);
        ViewItemList.Add(View.LineD5,index++);
        ViewItemList.Add(View.LineD6,index++);
        ViewItemList.Add(View.LineD7,index++);
        ViewItemList.Add(View.LineD8,index++);
        ViewItemList.Add(View.LineD9,index++);
        ViewItemList.Add(View.LineD10,index++);
        ViewItemList.Add(View.LineD11,index++);
        ViewItemList.Add(View.LineD12,index++);
        ViewItemList.Add(View.LineS1Z1,index++);
        ViewItemList.Add(View.LineM0M1Z2,index++);
        ViewItemList.Add(View.LineE2,index++);
        ViewItemList.Add(View.SectionA1,index++);
        ViewItemList.Add(View.SectionA2,index++);
        ViewItemList.Add(View.SectionJ0Z0,index++);
        ViewItemList.Add(View.SectionB1,index++);
        ViewItemList.Add(View.SectionE1,index++);
        ViewItemList.Add(View.SectionF1,index++);
        ViewItemList.Add(View.SectionD1,index++);
        ViewItemList.Add(View.SectionD2,index++);		
        ViewItemList.Add(View.SectionD3,index++);		
    }

    /// <summary>
    /// Creates the editable timeslot field, formatted by a three-digit decimal mask. Edits go to
    /// OnTimeslotChanged, the keyboard comes from CreateSts1TimeslotTextInputManager, and the field
    /// is then registered with the base.
    /// </summary>
    protected override void OnRegisterViewItemPresenter()
    {
        m_timeslotPresenter = ViewItemPresenterFactory.CreateDbDataIntIncrementalTextViewItemPresenter(
            View.Timeslot,
            new PresenterOpHandler<int>(OnTimeslotChanged),
            new ValueTranslatorDecimal(MaskStrings.ThreeDigitsMask),
            1,
            1,
            LanguageResources.STS1Timeslot,
            CreateSts1TimeslotTextInputManager
            );
        RegisterViewItemPresenter(m_timeslotPresenter);
    }

    /// <summary>
    /// Subscribes the models that do not depend on the timeslot, then stores the per-timeslot
    /// section and line lists for OhSettingsHandler to subscribe from later.
    /// </summary>
    [CoverageExclude]
    protected override void OnApplicationConnectModels ()
    {
        ModelDistributionOrder.Add(Distribution.Of(ModelProvider.HopOhStatisticRxID).To(HopOhStatisticRxHandler).At(DeliveryRate.Instant));
        ModelDistributionOrder.Add(Distribution.Of(ModelProvider.OhSettingsID).To(OhSettingsHandler).At(DeliveryRate.Instant));

        // A null low-order path ID leaves its handler unsubscribed and hides the low-path area of
        // the view.
        if (ModelProvider.LopOhStatisticRxID != null)
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LopOhStatisticRxID).To(LopOhStatisticRxHandler).At(DeliveryRate.Instant));
            View.LopVisible = true;
        }
        else
        {
            View.LopVisible = false;
        }
        // Only the lists are stored here. No section or line entry is subscribed until a settings
        // model with an editable timeslot arrives.
        m_sectionOhStatisticList = ModelProvider.RsOhStatisticRxID;
        m_lineOhStatisticList = ModelProvider.MsOhStatisticRxID;
    }

    [CoverageExclude]
    protected override void OnApplicationDisconnectView ()
    {
    }

    [CoverageExclude]
    protected override void OnApplicationDisconnectModels ()
    {
    }

    /// <summary>
    /// Runs on every settings model and ignores models of other types. The first time, it aligns
    /// the timeslot range with the receive rate and reselects the saved byte detail. Every time, it
    /// refreshes the timeslot field and, when the timeslot differs from CurrentTimeslot, moves the
    /// section and line subscriptions to the new timeslot.
    /// </summary>
    private void OhSettingsHandler (IModelID modelID, IDbObject dataModel)
    {
        var ohSettings = dataModel as IDbOhSettings;
        if (ohSettings != null)
        {
            if (m_timeslotInitialized == false)
            {
                m_timeslotInitialized = true;
                // If the model's maximum differs from the count the receive rate gives, the range
                // is reconfigured to 1..max. The uint count is cast to int for that call.
                uint maxTimeslot = SonetSdhUtil.NbSts1Stm0Timeslots(LayoutParam.RateTypeRx);
                if (ohSettings.RxTimeslot.Max != maxTimeslot)
                {
                    ModelProvider.OhSettingsOperation.ConfigureRxTimeslot(1, (int) maxTimeslot);
                }

                // The saved index is used only when its state is Editable and it lies in
                // 0..Count-1, so a missing or out-of-range index selects nothing. The scan stops
                // at the first item with that position and sets its Status, which SetHopByte
                // checks before redrawing the detail viewer.
                if (ohSettings.ViewedByteDetailIndex.State == DataState.Editable)
                {
                    int detailIndex = ohSettings.ViewedByteDetailIndex.Value;
                    if (detailIndex >= 0 && detailIndex<ViewItemList.Count)
                    {
                        foreach (KeyValuePair<IOhByteDisplayViewItem,int> c in ViewItemList)
                        {
                            if (c.Value == detailIndex)
                            {
                                c.Key.Status = true;
                                break;
                            }
                        }
                    }
                }
            }

            // The field is refreshed even when the value is unchanged. The subscription swap below
            // needs both an Editable state and a value other than CurrentTimeslot.
            m_timeslotPresenter.SetDbData(ohSettings.RxTimeslot);
            if (ohSettings.RxTimeslot.State == DataState.Editable &&
                ohSettings.RxTimeslot.Value != CurrentTimeslot)
            {
                // A CurrentTimeslot of -1 is treated as nothing subscribed, so nothing is removed
                // on that pass. Example: moving from timeslot 2 to 5 removes list entries 1 and
                // subscribes entries 4.
                if (CurrentTimeslot != -1)
                {
                    ModelDistributionOrder.Remove(m_sectionOhStatisticList[CurrentTimeslot - 1]);
                    ModelDistributionOrder.Remove(m_lineOhStatisticList[CurrentTimeslot - 1]);
                }

                CurrentTimeslot = ohSettings.RxTimeslot.Value;
                ModelDistributionOrder.Add(Distribution.Of(m_sectionOhStatisticList[CurrentTimeslot - 1]).To(SectionOhStatisticRxHandler).At(DeliveryRate.Instant));
                ModelDistributionOrder.Add(Distribution.Of(m_lineOhStatisticList[CurrentTimeslot - 1]).To(LineOhStatisticRxHandler).At(DeliveryRate.Instant));
                // The removals and additions take effect together when the order modifications are
                // applied. The names are then reloaded because several labels and the S1Z1 handler
                // depend on the timeslot.
                ModelDistributionOrder.ApplyOrderModifications();

                LoadDynamicByteNameStrings();
            }
        }
    }

    /// <summary>
    /// Each statistic handler casts the model to its expected interface and ignores any other type.
    /// The hop statistics are subscribed regardless of the timeslot.
    /// </summary>
    private void HopOhStatisticRxHandler (IModelID modelID, IDbObject dataModel)
    {
        var hopOhStatisticRx = dataModel as IDbBasePathOhStatisticRx;
        if (hopOhStatisticRx != null)
        {
            ConfigureHopByte(hopOhStatisticRx);
        }
    }

    private void LopOhStatisticRxHandler (IModelID modelID, IDbObject dataModel)
    {
        var lopOhStatisticRx = dataModel as IDbLpOhStatisticRx;
        if (lopOhStatisticRx != null)
        {
            ConfigureLopByte(lopOhStatisticRx);
        }
    }

    private void SectionOhStatisticRxHandler (IModelID modelID, IDbObject dataModel)
    {
        var rsOhStatisticRx = dataModel as IDbRsOhStatisticRx;
        if (rsOhStatisticRx != null)
        {
            ConfigureSectionByte(rsOhStatisticRx);
        }
    }

    private void LineOhStatisticRxHandler (IModelID modelID, IDbObject dataModel)
    {
        var msOhStatisticRx = dataModel as IDbMsOhStatisticRx;
        if (msOhStatisticRx != null)
        {
            ConfigureLineByte(msOhStatisticRx);
        }
    }

    /// <summary>
    /// Only requests the change. The subscriptions and labels switch in OhSettingsHandler once a
    /// settings model carrying a different timeslot is delivered.
    /// </summary>
    private void OnTimeslotChanged (int value)
    {
        ModelProvider.OhSettingsOperation.SetRxTimeslot(value);
    }

    /// <summary>
    /// Builds the timeslot keyboard from the range the field supplies. Convert.ToUInt32 rounds a
    /// fractional decimal to the nearest integer and throws OverflowException for a negative bound.
    /// </summary>
    private ITextInputManager CreateSts1TimeslotTextInputManager(MaskValueTranslator<decimal> valueTranslator, DbDataValidRange<decimal> dbDataValidRange, string textInputValueLabel, TextInputValidationMethod textInputValidationMethod)
    {
        var factory = new VirtualKeyboardFactory();
        return factory.CreateSts1TimeslotTextInputManager(Convert.ToUInt32(dbDataValidRange.Min), Convert.ToUInt32(dbDataValidRange.Max), textInputValueLabel, textInputValidationMethod);  
    }

    /// <summary>
    /// Relabels the timeslot-dependent bytes from CurrentTimeslot and the receive rate. Timeslot 1
    /// shows full names, including J0 and S1, and uses the S1 detail handler. Any higher timeslot
    /// shows Z0 and Z1, dashes for the section and line bytes listed, and the generic handler for
    /// S1Z1. A1, A2, H1 to H3 and B2 keep their names throughout.
    /// </summary>
    private void LoadDynamicByteNameStrings()
    {
        string dash = LanguageResources.Dash;

        // section
        View.SectionJ0Z0.ByteName = (CurrentTimeslot == 1) ? LanguageResources.J0 : LanguageResources.Z0;

        if (CurrentTimeslot > 1)
        {
            View.SectionD3.ByteName = dash;
            View.SectionD2.ByteName = dash;
            View.SectionD1.ByteName = dash;
            View.SectionF1.ByteName = dash;
            View.SectionE1.ByteName = dash;
            View.SectionB1.ByteName = dash;

            // line
            View.LineK1.ByteName = dash;
            View.LineK2.ByteName = dash;

            View.LineD4.ByteName = dash;
            View.LineD5.ByteName = dash;
            View.LineD6.ByteName = dash;
            View.LineD7.ByteName = dash;
            View.LineD8.ByteName = dash;
            View.LineD9.ByteName = dash;
            View.LineD10.ByteName = dash;
            View.LineD11.ByteName = dash;
            View.LineD12.ByteName = dash;

            View.LineE2.ByteName = dash;

            View.LineS1Z1.ByteName = LanguageResources.Z1;

            m_lineMsByteDetails[MsOverheadByteId.S1Z1].ViewerHandler = new OhByteDetailViewerHandler (ShowGenericOhByteDetail);
        }
        else
        {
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

            m_lineMsByteDetails[MsOverheadByteId.S1Z1].ViewerHandler = new OhByteDetailViewerHandler (ShowS1OhByteDetail);
        }

        // The dash is the default left in place for any rate not listed below. Oc3 gives M1 on
        // timeslot 3; Oc12 and Oc48 give M1 on timeslot 7; Oc192 and Oc768 give M0 on 4 and M1 on
        // 7. Every other timeslot of these rates shows Z2, and Sts1e always shows M0. Example:
        // Oc192 shows M1 at timeslot 7 and Z2 at timeslot 2.
        View.LineM0M1Z2.ByteName = dash;
        var rateType = LayoutParam.RateTypeRx;
        switch (rateType)
        {
            case RateType.Oc3:
            View.LineM0M1Z2.ByteName = (CurrentTimeslot == 3) ? LanguageResources.M1 : LanguageResources.Z2;
                break;
            case RateType.Oc12:
            case RateType.Oc48:
            View.LineM0M1Z2.ByteName = (CurrentTimeslot == 7) ? LanguageResources.M1 : LanguageResources.Z2;
                break;
            case RateType.Oc192:
            case RateType.Oc768:
                if (CurrentTimeslot == 4)
                {
                    View.LineM0M1Z2.ByteName = LanguageResources.M0;
                }
                else
                {
                    View.LineM0M1Z2.ByteName = (CurrentTimeslot == 7) ? LanguageResources.M1 : LanguageResources.Z2;
                }
                break;
            case RateType.Sts1e:
            View.LineM0M1Z2.ByteName = LanguageResources.M0;
                break;
        }
    }

    /// <summary>
    /// Writes each high-order path byte into its view item and detail manager. Every id is read
    /// through the indexer, so the statistic's dictionary must hold all nine ids.
    /// </summary>
    private void ConfigureHopByte(IDbBasePathOhStatisticRx hopOhStatistic)
    {
        var bytes = hopOhStatistic.OverheadByteValues;

        SetHopByte(PathOverheadByteId.B3,View.HopB3,bytes);
        SetHopByte(PathOverheadByteId.C2,View.HopC2,bytes);
        SetHopByte(PathOverheadByteId.F2,View.HopF2,bytes);
        SetHopByte(PathOverheadByteId.G1,View.HopG1,bytes);
        SetHopByte(PathOverheadByteId.H4,View.HopH4,bytes);
        SetHopByte(PathOverheadByteId.J1,View.HopJ1,bytes);
        SetHopByte(PathOverheadByteId.N1,View.HopN1,bytes);
        SetHopByte(PathOverheadByteId.F3,View.HopZ3,bytes);
        SetHopByte(PathOverheadByteId.K3,View.HopZ4,bytes);

    }

    /// <summary>
    /// Unlike the other layer setters, this one also redraws the detail viewer when the view item's
    /// Status is true, so that viewer follows each new hop value.
    /// </summary>
    private void SetHopByte(PathOverheadByteId id,IOhByteDisplayViewItem viewItem,IDictionary<PathOverheadByteId,IDbData<byte>> bytes)
    {
        var byteValue = bytes[id];

        SetByte(viewItem,byteValue);
        m_hopByteDetails[id].SetValue(byteValue);
        if (viewItem.Status)
        {
            m_hopByteDetails[id].UpdateView();
        }
    }

    /// <summary>
    /// Follows the same pattern for the four low-order path bytes; the detail managers only store
    /// the value here.
    /// </summary>
    private void ConfigureLopByte(IDbLpOhStatisticRx lopOhStatisticRx)
    {
        var bytes = lopOhStatisticRx.OverheadByteValues;

        SetLopByte(LowPathOverheadByteId.V5,View.LopV5,bytes);
        SetLopByte(LowPathOverheadByteId.J2,View.LopJ2,bytes);
        SetLopByte(LowPathOverheadByteId.N2,View.LopZ6,bytes);
        SetLopByte(LowPathOverheadByteId.K4,View.LopZ7,bytes);
    }

    private void SetLopByte(LowPathOverheadByteId id,IOhByteDisplayViewItem viewItem,IDictionary<LowPathOverheadByteId,IDbData<byte>> bytes)
    {
        var byteValue = bytes[id];

        SetByte(viewItem,byteValue);
        m_lopByteDetails[id].SetValue(byteValue);
    }

    /// <summary>
    /// Fills the nine section bytes from the statistic of the currently subscribed timeslot; each
    /// id must be present in its dictionary.
    /// </summary>
    private void ConfigureSectionByte (IDbRsOhStatisticRx rsOhStatisticRx)
    {
        var bytes = rsOhStatisticRx.OverheadByteValues;

        SetSectionByte (RsOverheadByteId.A1,View.SectionA1,bytes);
        SetSectionByte (RsOverheadByteId.A2,View.SectionA2,bytes);
        SetSectionByte (RsOverheadByteId.J0Z0, View.SectionJ0Z0, bytes);
        SetSectionByte (RsOverheadByteId.B1,View.SectionB1,bytes);

        SetSectionByte (RsOverheadByteId.E1,View.SectionE1,bytes);
        SetSectionByte (RsOverheadByteId.F1,View.SectionF1,bytes);
        SetSectionByte (RsOverheadByteId.D1,View.SectionD1,bytes);
        SetSectionByte (RsOverheadByteId.D2,View.SectionD2,bytes);
        SetSectionByte (RsOverheadByteId.D3,View.SectionD3,bytes);
    }

    private void SetSectionByte (RsOverheadByteId id,IOhByteDisplayViewItem viewItem,IDictionary<RsOverheadByteId,IDbData<byte>> bytes)
    {
        var byteValue = bytes[id];

        SetByte(viewItem,byteValue);
        m_sectionRsByteDetails[id].SetValue(byteValue);
    }


    /// <summary>
    /// Fills the eighteen line bytes. S1Z1 and M0M1Z2 each use a single id; their labels are set
    /// per timeslot in LoadDynamicByteNameStrings, which also sets the S1Z1 detail handler.
    /// </summary>
    private void ConfigureLineByte (IDbMsOhStatisticRx msOhStatisticRx)
    {
        var bytes = msOhStatisticRx.OverheadByteValues;

        SetLineByte (MsOverheadByteId.H1,View.LineH1,bytes);
        SetLineByte (MsOverheadByteId.H2,View.LineH2,bytes);
        SetLineByte (MsOverheadByteId.H3,View.LineH3,bytes);
        SetLineByte(MsOverheadByteId.B2, View.LineB2, bytes);
        SetLineByte (MsOverheadByteId.K1,View.LineK1,bytes);
        SetLineByte (MsOverheadByteId.K2,View.LineK2,bytes);
        SetLineByte(MsOverheadByteId.D4, View.LineD4, bytes);
        SetLineByte(MsOverheadByteId.D5, View.LineD5, bytes);
        SetLineByte(MsOverheadByteId.D6, View.LineD6, bytes);
        SetLineByte(MsOverheadByteId.D7, View.LineD7, bytes);
        SetLineByte(MsOverheadByteId.D8, View.LineD8, bytes);
        SetLineByte(MsOverheadByteId.D9, View.LineD9, bytes);
        SetLineByte(MsOverheadByteId.D10, View.LineD10, bytes);
        SetLineByte(MsOverheadByteId.D11, View.LineD11, bytes);
        SetLineByte(MsOverheadByteId.D12, View.LineD12, bytes);

        // either S1 or Z1
        SetLineByte (MsOverheadByteId.S1Z1,View.LineS1Z1,bytes);

        // either M0, M1 or Z2
        SetLineByte (MsOverheadByteId.M0M1Z2,View.LineM0M1Z2,bytes);

        SetLineByte(MsOverheadByteId.E2, View.LineE2, bytes);
    }

    /// <summary>
    /// Shared by all eighteen line bytes; it stores the value in the manager without redrawing the
    /// detail viewer.
    /// </summary>
    private void SetLineByte(MsOverheadByteId id,IOhByteDisplayViewItem viewItem,IDictionary<MsOverheadByteId,IDbData<byte>> bytes)
    {
        var byteValue = bytes[id];

        SetByte(viewItem,byteValue);
        m_lineMsByteDetails[id].SetValue(byteValue);
    }
}
}
