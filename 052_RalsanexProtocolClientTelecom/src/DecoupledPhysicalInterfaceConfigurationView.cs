/*
 * Builds the title and report content for one direction of a decoupled physical interface. The
 * base presenter first gives the view the Tx and Rx mappings from the layout parameter, then
 * subscribes to the interface model and rebuilds the view title each time that model is delivered.
 * The PDH report section holds three label/value cell controls and adds table rows for some of
 * them, depending on the transmission direction. The muxed report presenter uses the Tx and Rx
 * mappings to decide which fractional child, item presenters and model subscriptions exist; setup
 * deliveries only raise flags, and the values reach the view when the shipment ends. The installer
 * registers the decoupled layout organizer and the presentation model publisher in the container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.XtraReports.UI;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.Core.Definition;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.UI.ApplicationViewPresenter;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Application.UI.Report.ApplicationReportSection;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Application.ModelViewPresenter;

#region Decoupled Physical Interface views

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Derived classes supply the interface model id and extend registration and model connection
    /// through the two virtual hooks, because the framework overrides here are sealed.
    /// </summary>
    public abstract class BaseDecoupledPhysicalInterfaceConfigurationPresenter : DbModelApplicationViewPresenter
    {
        private readonly IBaseDecoupledPhysicalInterfaceConfigurationControlView m_view;
        private readonly IConnectorSetupModelProvider m_modelProvider;
        private readonly IDecoupledPhysicalInterfaceConfigurationLayoutParam m_layoutParam;
        /// <summary>
        /// Created during model connection, not in the constructor, so it stays null until
        /// OnApplicationConnectModels has run; OnInterfaceReceivedHandler reads it on every
        /// delivery.
        /// </summary>
        private ValidListReferenceRates m_validListReferenceRates;

        /// <summary>
        /// Read from the layout parameter on every access, so the value is whatever the parameter
        /// holds at that moment.
        /// </summary>
        protected DsnPdhMapping TxMapping
        {
            get { return m_layoutParam.DsnPdhMappingTx; }
        }

        protected DsnPdhMapping RxMapping
        {
            get { return m_layoutParam.DsnPdhMappingRx; }
        }

        protected BaseDecoupledPhysicalInterfaceConfigurationPresenter(IBaseDecoupledPhysicalInterfaceConfigurationControlView view, 
            IConnectorSetupModelProvider modelProvider,
            IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory) 
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
        }

        protected abstract IModelID GetInterfaceId();

        /// <summary>
        /// Sealed so that the view always has both mappings before any derived registration runs in
        /// OnBaseRegisterViewItemPresenter; override that hook instead of this method.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_view.TxMapping = TxMapping;
            m_view.RxMapping = RxMapping;
            OnBaseRegisterViewItemPresenter();
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // GetInterfaceId is asked once per connection, and deliveries of that model reach the
            // handler at instant rate.
            ModelDistributionOrder.Add(Distribution.Of(GetInterfaceId()).To(OnInterfaceReceivedHandler).At(DeliveryRate.Instant));
            // It must exist before the first interface delivery reaches
            // OnInterfaceReceivedHandler, because that handler looks up the interface name through
            // it.
            m_validListReferenceRates = new ValidListReferenceRates(m_modelProvider.InterfaceNameGlobalizationProcessor);
            OnBaseApplicationConnectModels();
        }

        /// <summary>
        /// Rebuilds the title on every delivery of the interface model. For example, a localized
        /// interface name N in the Rx direction gives the title N, a space, then the Rx caption.
        /// </summary>
        private void OnInterfaceReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var dbInterfaceSetup = dataModel as IDbInterfaceSetup;
          
            // Stays empty for any direction value other than Tx, Rx or Both, so the title is then
            // just the interface name.
            var direction = string.Empty;
            switch (m_view.TransmissionDirection)
            {
                case TransmissionDirection.Tx:
                    direction = " " + LanguageResources.TxCaption;
                    break;
                case TransmissionDirection.Rx:
                    direction = " " + LanguageResources.RxCaption;
                    break;
                // A decoupled view shows exactly one direction. The exception leaves the handler
                // before the title is assigned, so the previous title stays.
                case TransmissionDirection.Both:
                    throw new ApplicationException("Transmission direction must be different from Both when the topology is decoupled.");
            }

            // The title is the localized name of the selected interface followed by the direction caption.
            m_view.TitleText = m_validListReferenceRates.GetString(dbInterfaceSetup.InterfaceSelection.Value) + direction;
        }

        /// <summary>
        /// Hook for derived classes that runs after the interface subscription and the rates list
        /// are in place; it does nothing by default.
        /// </summary>
        protected virtual void OnBaseApplicationConnectModels()
        {
        }

        /// <summary>
        /// Hook for derived classes that runs after the view has received both mappings; it does
        /// nothing by default.
        /// </summary>
        protected virtual void OnBaseRegisterViewItemPresenter()
        {
        }
    }
}
#endregion

#region Decoupled Physical Interface Configuration Report Section
namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Report section for the PDH settings of one direction. It exposes three list view items, each
    /// backed by its own cell control, which presenters bind to.
    /// </summary>
    public class DecoupledPdhPhysicalInterfaceConfigurationReportSection : BaseDecoupledPhysicalInterfaceConfigurationReportSection, IDecoupledPdhPhysicalInterfaceConfigurationReportView
    {
        /// <summary>
        /// Each control owns a label cell and a value cell, which are placed together into one row
        /// of m_table when the control is added.
        /// </summary>
        private readonly GenericCellReportControl m_lineCodingReportControl;
        private readonly GenericCellReportControl m_terminationReportControl;
        private readonly GenericCellReportControl m_framingReportControl;
        private System.ComponentModel.IContainer components;
        private XRTable m_table;

        /// <summary>
        /// InitializeComponent runs first so that m_table and the detail band exist before any rows
        /// are added; after that the cell controls are created and titled by LoadStrings.
        /// </summary>
        public DecoupledPdhPhysicalInterfaceConfigurationReportSection()
        {
            InitializeComponent();
            m_lineCodingReportControl = new GenericCellReportControl();
            m_terminationReportControl = new GenericCellReportControl();
            m_framingReportControl = new GenericCellReportControl();
            LoadStrings();
        }

        /// <summary>
        /// Returns the control's value item even when its row was never added to the table for the
        /// current direction.
        /// </summary>
        public IListViewItem LineCoding
        {
            get 
            { 
                return m_lineCodingReportControl.ListValueViewItem; 
            }
        }
        
        public IListViewItem Termination
        {
            get 
            { 
                return m_terminationReportControl.ListValueViewItem; 
            }
        }

        public IListViewItem Framing
        {
            get 
            { 
                return m_framingReportControl.ListValueViewItem; 
            }
        }

        private void LoadStrings()
        {
            m_lineCodingReportControl.Title = LanguageResources.LineCodingCaption;
            m_terminationReportControl.Title = LanguageResources.TerminationCaption;
            m_framingReportControl.Title = LanguageResources.FramingCaption;
        }

        /// <summary>
        /// Rows depend only on the inherited TransmissionDirection, and the mapping arguments are
        /// not used. Tx adds one line coding row; Rx adds termination, then line coding, in that
        /// order; any other direction adds no rows.
        /// </summary>
        protected override void OnPhysicalInterfaceAddSubControls(DsnPdhMapping txMapping, DsnPdhMapping rxMapping)
        {
            if (TransmissionDirection == TransmissionDirection.Tx)
            {
                AddDynamicControl(m_lineCodingReportControl);
            }
            else if (TransmissionDirection == TransmissionDirection.Rx)
            {
                AddDynamicControl(m_terminationReportControl);
                AddDynamicControl(m_lineCodingReportControl);
            }
        }

        /// <summary>
        /// BeginInit and EndInit around the change let the DevExpress table take the new row and
        /// its two cells as one update; each call appends the row after the existing ones.
        /// </summary>
        private void AddDynamicControl(GenericCellReportControl control)
        {
            XRTableRow dynRow = new XRTableRow();
            ((System.ComponentModel.ISupportInitialize)(this.m_table)).BeginInit();
            dynRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            control.Label,
            control.Value});
            this.m_table.Rows.Add(dynRow);
            ((System.ComponentModel.ISupportInitialize)(this.m_table)).EndInit();
        }

        /// <summary>
        /// Controls are wrapped here and unwrapped below in the same order, so every control
        /// wrapped by this method is later unwrapped.
        /// </summary>
        protected override void OnPhysicalInterfaceWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
        {
            m_lineCodingReportControl.WrapControlsInViewItems(factory);
            m_terminationReportControl.WrapControlsInViewItems(factory);
            m_lineCodingReportControl.WrapControlsInViewItems(factory);
        }

        protected override void OnPhysicalInterfaceUnwrapControlsFromViewItems()
        {
            m_lineCodingReportControl.UnwrapControlsFromViewItems();
            m_terminationReportControl.UnwrapControlsFromViewItems();
            m_lineCodingReportControl.UnwrapControlsFromViewItems();
        }

        /// <summary>
        /// Only PDH mappings and E1 are accepted for this section.
        /// </summary>
        protected override bool ValidateMapping(DsnPdhMapping mapping)
        {
            // E1 is accepted through the explicit comparison whatever IsPdh returns for it; any
            // mapping that fails both tests returns false.
            return (DsnPdhUtil.IsPdh(mapping) || mapping == DsnPdhMapping.E1);
        }

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose (disposing true) and only
        /// when it exists; the base class is always disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the table empty, puts it in the inherited detail band at a fixed height and
        /// registers the band; rows are added later, one per AddDynamicControl call.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_table = new DevExpress.XtraReports.UI.XRTable();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_table});
            this.m_detailBand.HeightF = 93.75F;
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}

#endregion

#region Fractionnal Report Presenter

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Presents the muxed part of a decoupled report. The Tx and Rx mappings from the layout
    /// parameter decide which channel and framing presenters exist, which models are subscribed,
    /// and which fractional child section is registered.
    /// </summary>
    public class DsnMuxedReportPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Last Rx setup received. It is read only in OnEndShipmentDelivery, and only after the Rx
        /// flag has been raised.
        /// </summary>
        private IDbDsnPdhSetup DsnPdhRxSetup
        { 
            get; set; 
        }

        private IDbDsnPdhSetup DsnPdhTxSetup
        {
            get; set;
        }

        private readonly IDecoupledDsnMuxedReportView m_view;
        private readonly IDsnPdhTxRxSetupReportModelProvider m_modelProvider;
        private readonly IDecoupledPhysicalInterfaceConfigurationLayoutParam m_layoutParam;
        private IDbDataValidListViewItemPresenter<E1Framing> m_e1FramingPresenter;
        private IDbDataValidListViewItemPresenter<Ds1Framing> m_ds1FramingPresenter;
        private IDbDataValueTextViewItemPresenter m_channelEntryRxPresenter;
        private IDbDataValueTextViewItemPresenter m_channelEntryTxPresenter;
        /// <summary>
        /// Set by the setup handlers and cleared at the end of the shipment, so a shipment that
        /// carries a setup pushes the position and layout once, after all its deliveries.
        /// </summary>
        private bool m_dsnRxSetupStatusChanged;
        private bool m_dsnTxSetupStatusChanged;
        
        public DsnMuxedReportPresenter(IDecoupledDsnMuxedReportView view, 
            IDsnPdhTxRxSetupReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam,
            IFractionalReportPresenterFactory fractionalPresenterFactory,
            IFractionalConfigurationLayoutParam fractionalConfigLayoutParam, 
            IViewItemPresenterFactory viewItemPresenterFactory) 
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(fractionalConfigLayoutParam, "fractionalConfigLayoutParam");
            Guard.ThrowIfParamNull(fractionalPresenterFactory, "fractionalPresenterFactory");
            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
            // The Rx mapping decides which fractional child is registered: PDH and Ds3E1
            // get the E0 section, DSN mappings get the DS0 section, and any other mapping gets
            // neither.
            if (DsnPdhUtil.IsPdh(m_layoutParam.DsnPdhMappingRx) || m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds3E1)
            {
                RegisterChildPresenter(fractionalPresenterFactory.CreateE0FractionalConfigAppControlPresenter(m_view.E0FractionalConfigurationReportView, m_modelProvider.E0FractionalConfigReportModelProvider, fractionalConfigLayoutParam));
            }
            else if (DsnPdhUtil.IsDsn(m_layoutParam.DsnPdhMappingRx))
            {
                RegisterChildPresenter(fractionalPresenterFactory.CreateDs0FractionalConfigAppControlPresenter(m_view.Ds0FractionalConfigurationReportView, m_modelProvider.Ds0FractionalConfigReportModelProvider, fractionalConfigLayoutParam));
            }
        }

        /// <summary>
        /// Only the E1, Ds1 and Ds3Ds1 Tx mappings create the Tx channel presenter; for any other
        /// Tx mapping it stays null and ChannelEntryTx has no presenter.
        /// </summary>
        protected override void OnRegisterViewItemPresenter()
        {
            switch (m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.E1:
                case DsnPdhMapping.Ds1:
                case DsnPdhMapping.Ds3Ds1:
                    {
                        m_channelEntryTxPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<ITFDsnPdhPositionContainer>(m_view.ChannelEntryTx, new ValueTranslatorDsnPdhChannel());
                        RegisterViewItemPresenter(m_channelEntryTxPresenter);
                    }
                    break;
                default:
                    break;
            }

            // Each Rx case pairs a channel position with the framing list of its own family,
            // Ds1Framing for the Ds1 schemes and E1Framing for E1 and Ds3E1, and both
            // write into the same Framing view item.
            switch (m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.Ds1:
                case DsnPdhMapping.Ds3Ds1:
                    {
                        m_channelEntryRxPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<ITFDsnPdhPositionContainer>(m_view.ChannelEntryRx, new ValueTranslatorDsnPdhChannel());
                        m_ds1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds1Framing>(m_view.Framing, new ValidListReferenceDsnPdhDs1Framing().ReferenceList);
                        RegisterViewItemPresenter(m_channelEntryRxPresenter);
                        RegisterViewItemPresenter(m_ds1FramingPresenter);
                    }
                    break;
                case DsnPdhMapping.E1:
                case DsnPdhMapping.Ds3E1:
                    {
                        m_channelEntryRxPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<ITFDsnPdhPositionContainer>(m_view.ChannelEntryRx, new ValueTranslatorDsnPdhChannel());
                        m_e1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E1Framing>(m_view.Framing, new ValidListReferenceDsnPdhE1Framing().ReferenceList);
                        RegisterViewItemPresenter(m_channelEntryRxPresenter);
                        RegisterViewItemPresenter(m_e1FramingPresenter);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Subscriptions follow the same cases as OnRegisterViewItemPresenter, so each created
        /// presenter has a model that feeds it. For example, Tx E1 with Rx Ds3Ds1 adds three
        /// distributions: the Tx setup, the Rx Ds1 configuration and the Rx setup.
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            switch (m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.E1:
                case DsnPdhMapping.Ds1:
                case DsnPdhMapping.Ds3Ds1:
                    {
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhSetupTxID).To(OnDsnTxSetupChanged).At(DeliveryRate.Instant));
                    }
                    break;
                default:
                    break;
            }

            switch (m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.Ds1:
                case DsnPdhMapping.Ds3Ds1:
                    {
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.Ds1ConfigurationRxID).To(OnDs1ConfigChanged).At(DeliveryRate.Instant));
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhSetupRxID).To(OnDsnRxSetupChanged).At(DeliveryRate.Instant));
                    }
                    break;
                case DsnPdhMapping.E1:
                case DsnPdhMapping.Ds3E1:
                    {
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E1ConfigurationRxID).To(OnE1ConfigChanged).At(DeliveryRate.Instant));
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhSetupRxID).To(OnDsnRxSetupChanged).At(DeliveryRate.Instant));
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs once the shipment's deliveries have been handled and applies the pending setup
        /// changes: the Rx position and layout first, then the Tx position.
        /// </summary>
        protected override void OnEndShipmentDelivery()
        {
            if (m_dsnRxSetupStatusChanged)
            {
                if (m_channelEntryRxPresenter != null)
                {
                    // The Rx channel presenter exists only for the Ds1 scheme, E1 and
                    // Ds3E1 Rx mappings, so it is null-checked here; the position is
                    // pushed only after an Rx setup delivery has set the flag.
                    m_channelEntryRxPresenter.SetDbData(DsnPdhRxSetup.Position);
                }
                // The layout is refreshed with both mappings whenever the Rx setup changed, even
                // when no Rx channel presenter exists; a Tx-only change never triggers it.
                m_view.UpdateLayout(m_layoutParam.DsnPdhMappingTx, m_layoutParam.DsnPdhMappingRx);
                m_dsnRxSetupStatusChanged = false;
            }
            if (m_dsnTxSetupStatusChanged)
            {
                // The Tx flag is raised only by OnDsnTxSetupChanged, which is subscribed only for
                // the E1, Ds1 and Ds3Ds1 Tx mappings, the same cases that create
                // this presenter.
                m_channelEntryTxPresenter.SetDbData(DsnPdhTxSetup.Position);
                m_dsnTxSetupStatusChanged = false;
            }
        }

        /// <summary>
        /// Drops the item presenter references; the framing handlers and the Rx branch of
        /// OnEndShipmentDelivery null-check theirs before use.
        /// </summary>
        protected override void OnApplicationDisconnectModels()
        {
            m_e1FramingPresenter = null;
            m_ds1FramingPresenter = null;
            m_channelEntryRxPresenter = null;
            m_channelEntryTxPresenter = null;
        }

        /// <summary>
        /// Throws when the delivery is not an Rx E1 configuration. Its fractional status decides
        /// whether the view adds the E0 section, and the framing is pushed only when the E1 framing
        /// presenter exists, which happens for the E1 and Ds3E1 Rx mappings.
        /// </summary>
        private void OnE1ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            var framingConfig = dataModel as IDbE1ConfigurationRx;
            Guard.ThrowIfTrue(framingConfig == null, new ApplicationException("dataModel must be of type IDbE1ConfigurationRx"));
            m_view.AddE0Section = framingConfig.FractionalStatus.Value;
            if (m_e1FramingPresenter != null)
            {
                m_e1FramingPresenter.SetDbData(framingConfig.Framing);
            }
        }

        /// <summary>
        /// Same pattern for Ds1: the fractional status toggles the DS0 section, and the framing
        /// goes to the Ds1 presenter, which exists for the Ds1 and Ds3Ds1 Rx mappings.
        /// </summary>
        private void OnDs1ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            var framingConfig = dataModel as IDbDs1ConfigurationRx;
            Guard.ThrowIfTrue(framingConfig == null, new ApplicationException("dataModel must be of type IDbDs1ConfigurationRx"));
            m_view.AddDs0Section = framingConfig.FractionalStatus.Value;
            if (m_ds1FramingPresenter != null)
            {
                m_ds1FramingPresenter.SetDbData(framingConfig.Framing);
            }
        }

        /// <summary>
        /// Stores the setup and raises the flag; the view is not touched until the end of the
        /// shipment. The property is assigned before the guard, so a delivery of the wrong type
        /// leaves it null and throws.
        /// </summary>
        private void OnDsnRxSetupChanged(IModelID modelID, IDbObject dataModel)
        {
            DsnPdhRxSetup = dataModel as IDbDsnPdhSetup;
            Guard.ThrowIfTrue(DsnPdhRxSetup == null, new ApplicationException("dataModel must be of type IDbDsnPdhSetup"));
            m_dsnRxSetupStatusChanged = true;
        }

        /// <summary>
        /// Tx counterpart of OnDsnRxSetupChanged. Its flag causes only the Tx channel position to
        /// be pushed at the end of the shipment.
        /// </summary>
        private void OnDsnTxSetupChanged(IModelID modelID, IDbObject dataModel)
        {
            DsnPdhTxSetup = dataModel as IDbDsnPdhSetup;
            Guard.ThrowIfTrue(DsnPdhTxSetup == null, new ApplicationException("dataModel must be of type IDbDsnPdhSetup"));
            m_dsnTxSetupStatusChanged = true;
        }
    }
}

#endregion

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Replaces two registration steps of the base BERT report installer with their decoupled
    /// variants: the layout organizer and the presentation model publisher.
    /// </summary>
    [CoverageExcludeAttribute]
    internal sealed class DsnPdhBertDecoupledScenarioFtb1ReportInstaller : DsnPdhBertScenarioFtb1ReportInstaller
    {
        protected override void InstallDsnPdhBertLayoutOrganizer(IWorkContext wc)
        {
            // The organizer's OrganizationID property dependency is set to this installer's Id, so
            // the container injects that value when it builds the organizer.
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<DsnPdhBertDecoupledScenarioReportLayoutOrganizer>().DependsOn(
                    Castle.MicroKernel.Registration.Property.ForKey<Protocol.Client.Framework.Types.OrganizationID>().Eq(base.Id)));
        }

        #region Model Publisher

        protected override void InstallDsnPdhBertModelPublisher(IWorkContext wc)
        {
            // The publisher is registered under the family of the report presentation group id.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<DsnPdhBertDecoupledScenarioPresentationModelPublisher>(Protocol.Application.Framework.Ftb1UnitPresentationGroupID.Report.Family));
        }

        #endregion
    }
}
