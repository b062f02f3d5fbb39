/*
 * Shows a DS1 FDL performance report by tying one text item (the PRM circuit) and twelve counter
 * items to the view, each with its label, and filling them from received statistics objects. The
 * base class's lifecycle hooks drive it: OnRegisterViewItemPresenter creates and registers the
 * item presenters into the fields, OnApplicationConnectModels subscribes to the statistics model,
 * and OnDs1FdlStatisticRxReceivedHandler pushes each delivered object into those fields. The
 * handler dereferences the fields without a null check, so it relies on registration having run
 * first. OnApplicationDisconnectView clears every field again.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Application ModelViewPresenter for <see cref="FdlPerformanceReportMessagesReport"/>.
    /// </summary>
    public class FdlPerformanceReportMessagesReportPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Item presenter for the event count; the handler fills it from the Prm counter.
        /// </summary>
        private IDbDataCounterViewItemPresenter m_eventCountViewItemPresenter;
        /// <summary>
        /// Text item presenter for the PRM circuit; it is the only field created as a value-text
        /// presenter rather than a counter.
        /// </summary>
        private IDbDataValueTextViewItemPresenter m_circuitViewItemPresenter;
        /// <summary>
        /// Counter presenters for G1 through G6, one per field, each fed from the Ds1FdlCounterType
        /// member of the same name.
        /// </summary>
        private IDbDataCounterViewItemPresenter m_g1ViewItemPresenter;
        private IDbDataCounterViewItemPresenter m_g2ViewItemPresenter;
        private IDbDataCounterViewItemPresenter m_g3ViewItemPresenter;
        private IDbDataCounterViewItemPresenter m_g4ViewItemPresenter;
        private IDbDataCounterViewItemPresenter m_g5ViewItemPresenter;
        private IDbDataCounterViewItemPresenter m_g6ViewItemPresenter;
        /// <summary>
        /// Counter presenters for SE, FE, LV, LB and SL, each fed from the counter type of the same
        /// name.
        /// </summary>
        private IDbDataCounterViewItemPresenter m_seViewItemPresenter;
        private IDbDataCounterViewItemPresenter m_feViewItemPresenter;
        private IDbDataCounterViewItemPresenter m_lvViewItemPresenter;
        private IDbDataCounterViewItemPresenter m_lbViewItemPresenter;
        private IDbDataCounterViewItemPresenter m_slViewItemPresenter;

        /// <summary>
        /// Typed view kept here so the register hook can reach its item and label properties.
        /// </summary>
        private IFdlPerformanceReportMessagesReportView View
        {
            get;
            set;
        }

        /// <summary>
        /// Supplies the ID of the statistics model that OnApplicationConnectModels subscribes to.
        /// </summary>
        private IFdlPerformanceReportMessagesReportModelProvider ModelProvider
        {
            get;
            set;
        }

        /// <summary>
        /// The base constructor runs before the guards, so a null view reaches the base class
        /// before Guard rejects it; a null modelProvider throws ArgumentNullException-style errors
        /// via Guard before anything is stored.
        /// </summary>
        public FdlPerformanceReportMessagesReportPresenter(IFdlPerformanceReportMessagesReportView view, IFdlPerformanceReportMessagesReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        /// <summary>
        /// Builds each item presenter from the factory, links its label, and only then registers
        /// all thirteen. The circuit item translates its value through the Ds1PrmCircuit enum with
        /// a valid-list reference. Every counter item uses a decimal translator in Count mode.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            /*
             * Circuit
             */
            m_circuitViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(View.PrmCircuitViewItem, new ValueTranslatorEnum<Ds1PrmCircuit>(new ValidListReferenceDs1PrmCircuit()));
            // Links the label to the circuit presenter as a state-dependant item.
            m_circuitViewItemPresenter.LinkStateDependantViewItem(View.PrmCircuitLabelViewItem);

            /*
             * Event Count
             */
            m_eventCountViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter(View.ValidEventCountViewItem, new ValueTranslatorDecimal(), FramesRateOrCount.Count);
            // The event-count label is linked the same way. The same pattern repeats for each
            // counter below.
            m_eventCountViewItemPresenter.LinkStateDependantViewItem(View.ValidEventCountLabelViewItem);

            /*
             * G1
             */
            m_g1ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter(View.G1ViewItem, new ValueTranslatorDecimal(), FramesRateOrCount.Count);
            m_g1ViewItemPresenter.LinkStateDependantViewItem(View.G1LabelViewItem);

            /*
             * G2
             */
            m_g2ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter(View.G2ViewItem, new ValueTranslatorDecimal(), FramesRateOrCount.Count);
            m_g2ViewItemPresenter.LinkStateDependantViewItem(View.G2LabelViewItem);

            /*
             * G3
             */
            m_g3ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter(View.G3ViewItem, new ValueTranslatorDecimal(), FramesRateOrCount.Count);
            m_g3ViewItemPresenter.LinkStateDependantViewItem(View.G3LabelViewItem);

            /*
             * G4
             */
            m_g4ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter(View.G4ViewItem, new ValueTranslatorDecimal(), FramesRateOrCount.Count);
            m_g4ViewItemPresenter.LinkStateDependantViewItem(View.G4LabelViewItem);

            /*
             * G5
             */
            m_g5ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter(View.G5ViewItem, new ValueTranslatorDecimal(), FramesRateOrCount.Count);
            m_g5ViewItemPresenter.LinkStateDependantViewItem(View.G5LabelViewItem);

            /*
             * G6
             */
            m_g6ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter(View.G6ViewItem, new ValueTranslatorDecimal(), FramesRateOrCount.Count);
            m_g6ViewItemPresenter.LinkStateDependantViewItem(View.G6LabelViewItem);

            /*
             * Service Excep
             */
            m_seViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter(View.SEViewItem, new ValueTranslatorDecimal(), FramesRateOrCount.Count);
            m_seViewItemPresenter.LinkStateDependantViewItem(View.SELabelViewItem);

            /*
             * Format Excep
             */
            m_feViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter(View.FEViewItem, new ValueTranslatorDecimal(), FramesRateOrCount.Count);
            m_feViewItemPresenter.LinkStateDependantViewItem(View.FELabelViewItem);

            /*
             * LV
             */
            m_lvViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter(View.LVViewItem, new ValueTranslatorDecimal(), FramesRateOrCount.Count);
            m_lvViewItemPresenter.LinkStateDependantViewItem(View.LVLabelViewItem);

            /*
             * LB
             */
            m_lbViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter(View.LBViewItem, new ValueTranslatorDecimal(), FramesRateOrCount.Count);
            m_lbViewItemPresenter.LinkStateDependantViewItem(View.LBLabelViewItem);

            /*
             * SL
             */
            m_slViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter(View.SLViewItem, new ValueTranslatorDecimal(), FramesRateOrCount.Count);
            m_slViewItemPresenter.LinkStateDependantViewItem(View.SLLabelViewItem);

            // Registration follows creation of all presenters, so the base class only receives
            // fully linked items; the registration order matches the field order.
            RegisterViewItemPresenter(m_circuitViewItemPresenter);
            RegisterViewItemPresenter(m_eventCountViewItemPresenter);
            RegisterViewItemPresenter(m_g1ViewItemPresenter);
            RegisterViewItemPresenter(m_g2ViewItemPresenter);
            RegisterViewItemPresenter(m_g3ViewItemPresenter);
            RegisterViewItemPresenter(m_g4ViewItemPresenter);
            RegisterViewItemPresenter(m_g5ViewItemPresenter);
            RegisterViewItemPresenter(m_g6ViewItemPresenter);
            RegisterViewItemPresenter(m_seViewItemPresenter);
            RegisterViewItemPresenter(m_feViewItemPresenter);
            RegisterViewItemPresenter(m_lvViewItemPresenter);
            RegisterViewItemPresenter(m_lbViewItemPresenter);
            RegisterViewItemPresenter(m_slViewItemPresenter);
        }

        /// <summary>
        /// Connecting the view only calls LoadStrings, which has an empty body, so no text is set
        /// here.
        /// </summary>
        protected override void OnApplicationConnectView()
        {
            LoadStrings();
        }

        /// <summary>
        /// Drops every item presenter reference; after this the fields are null until
        /// OnRegisterViewItemPresenter runs again.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            m_circuitViewItemPresenter = null;
            m_eventCountViewItemPresenter = null;
            m_g1ViewItemPresenter = null;
            m_g2ViewItemPresenter = null;
            m_g3ViewItemPresenter = null;
            m_g4ViewItemPresenter = null;
            m_g5ViewItemPresenter = null;
            m_g6ViewItemPresenter = null;
            m_seViewItemPresenter = null;
            m_feViewItemPresenter = null;
            m_lvViewItemPresenter = null;
            m_lbViewItemPresenter = null;
            m_slViewItemPresenter = null;
        }

        /// <summary>
        /// Adds one distribution entry that routes objects for ModelProvider.Ds1FdlStatisticRxID to
        /// OnDs1FdlStatisticRxReceivedHandler at DeliveryRate.OneTickDelayed.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            // Subscribes at DeliveryRate.Instant, so the handler fires once per new statistics
            // object rather than on a timer; this is the only model this presenter listens to.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds1FdlStatisticRxID).At(DeliveryRate.OneTickDelayed).To(OnDs1FdlStatisticRxReceivedHandler));
        }

        /// <summary>
        /// Has no body, so this class undoes nothing of its own when models disconnect.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        /// <summary>
        /// The id parameter is not read; any object delivered to this handler is treated alike,
        /// whatever model it came from.
        /// </summary>
        private void OnDs1FdlStatisticRxReceivedHandler(IModelID id, IDbObject data)
        {
            // An `as` cast yields null both for null data and for objects of another type, and
            // either case leaves every view item unchanged.
            var counters = data as IDbDs1FdlStatisticRx;
            if (counters != null)
            {
                // Each counter item takes the entry of the Counters collection indexed by its
                // Ds1FdlCounterType. The event count comes from the Prm entry, not from a separate
                // valid-event value.
                m_eventCountViewItemPresenter.SetDbData(counters.Counters[Ds1FdlCounterType.Prm]);
                // The circuit comes from the PrmCircuit property rather than from the Counters
                // collection, matching its enum translator.
                m_circuitViewItemPresenter.SetDbData(counters.PrmCircuit);
                m_g1ViewItemPresenter.SetDbData(counters.Counters[Ds1FdlCounterType.G1]);
                m_g2ViewItemPresenter.SetDbData(counters.Counters[Ds1FdlCounterType.G2]);
                m_g3ViewItemPresenter.SetDbData(counters.Counters[Ds1FdlCounterType.G3]);
                m_g4ViewItemPresenter.SetDbData(counters.Counters[Ds1FdlCounterType.G4]);
                m_g5ViewItemPresenter.SetDbData(counters.Counters[Ds1FdlCounterType.G5]);
                m_g6ViewItemPresenter.SetDbData(counters.Counters[Ds1FdlCounterType.G6]);
                m_seViewItemPresenter.SetDbData(counters.Counters[Ds1FdlCounterType.Se]);
                m_feViewItemPresenter.SetDbData(counters.Counters[Ds1FdlCounterType.Fe]);
                m_lvViewItemPresenter.SetDbData(counters.Counters[Ds1FdlCounterType.Lv]);
                m_lbViewItemPresenter.SetDbData(counters.Counters[Ds1FdlCounterType.Lb]);
                m_slViewItemPresenter.SetDbData(counters.Counters[Ds1FdlCounterType.Sl]);
            }
        }

        /// <summary>
        /// Has no body; connecting the view sets no strings through it.
        /// </summary>
        private void LoadStrings()
        {
        }
    }
}
