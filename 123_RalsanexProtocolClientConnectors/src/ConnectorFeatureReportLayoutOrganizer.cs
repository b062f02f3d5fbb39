/*
 * Builds the report sections for the connector feature and picks which ones appear, based on
 * dual-receive mode and the receive connector type. Callers set the public properties,
 * ConnectorAdaptiveContent included, before pre-initialization. Initialization then creates one
 * view ID and builder per section, choosing single-port or dual-port section types from IsDualRx.
 * Alarms, and in single-receive mode frequency results, are static sections: they are added on
 * activation and removed on deactivation. Interface errors and the electrical and optical
 * power-level sections are dynamic. Each call to UpdateConnectorAdaptiveContent rebuilds the view
 * sets placed in their workspaces, and InvalidateConnectorAdaptiveContent deactivates those
 * builders.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.CastleWindsorIntegration;

namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// The properties are write-only for callers, and the organizer reads them only inside its own
    /// lifecycle callbacks and connector updates.
    /// </summary>
    public sealed class ConnectorFeatureReportLayoutOrganizer : ApplicationCoreReportLayoutOrganizer, IConnectorFeatureReportLayoutOrganizer
    {
        #region Report Section Definition

        /// <summary>
        /// Each section keeps a view ID and builder pair. The pairs are filled in
        /// OnApplicationInitialize and cleared in OnApplicationUninitialize, so they are null
        /// outside that span.
        /// </summary>
        ViewID m_interfaceAlarmsSectionID;
        IApplicationReportSectionBuilder m_interfaceAlarmsSectionBuilder;

        ViewID m_interfaceErrorsSectionID;
        IApplicationReportSectionBuilder m_interfaceErrorsSectionBuilder;

        /// <summary>
        /// This pair is created only when IsDualRx is false, so in dual-receive mode it stays null.
        /// </summary>
        ViewID m_frequencyResultsSectionID;
        IApplicationReportSectionBuilder m_frequencyResultsSectionBuilder;

        ViewID m_powerLevelElectricalSectionID;
        IApplicationReportSectionBuilder m_powerLevelElectricalSectionBuilder;

        ViewID m_powerLevelOpticalSectionID;
        IApplicationReportSectionBuilder m_powerLevelOpticalSectionBuilder;

        #endregion

        #region Interface implementation (dynamic content management)

        /// <summary>
        /// Initialize, activate and deactivate all read this flag, so it must hold the same value
        /// across all three. If it changed to false after a dual-receive initialization, activation
        /// would pass a null frequency-results builder to SectionRegistration.
        /// </summary>
        public bool IsDualRx { private get; set; }

        /// <summary>
        /// The static alarms section is added to this workspace on activation.
        /// </summary>
        public ViewID AlarmsSectionWorkspaceID { private get; set; }

        /// <summary>
        /// This workspace's dynamic view set is replaced with the interface errors views on every
        /// connector update.
        /// </summary>
        public ViewID ErrorSectionWorkspaceID { private get; set; }

        public ViewID FrequencyResultsSectionWorkspaceID { private get; set; }

        /// <summary>
        /// Each position is passed as the last argument of the list view info built for its
        /// section, with no change.
        /// </summary>
        public uint FrequencyResultsReportPosition { private get; set; }

        public uint InterfaceAlarmsReportPosition { private get; set; }

        public uint InterfaceErrorsReportPosition { private get; set; }

        /// <summary>
        /// The electrical and optical power-level views share this one workspace, and the connector
        /// type decides which of them it gets.
        /// </summary>
        public ViewID PowerLevelSectionWorkspaceID { private get; set; }

        public uint PowerLevelPosition { private get; set; }
	
	    /// <summary>
	    /// This must be non-null by pre-initialization. The same controller is passed to every
	    /// dynamic registration, workspace update and deactivation.
	    /// </summary>
	    public IAdaptiveContentLayoutController  ConnectorAdaptiveContent { private get; set; }
    
        /// <summary>
        /// Holds the last known receive connector type. When new content is null the old value
        /// stays, but AddInterfaceErrorReportSectionViewsIfRequired does not read it in that case.
        /// </summary>
        ConnectorType m_rxConnectorType;
        /// <summary>
        /// Stores the connector type, then rebuilds the dynamic section views. For example, an
        /// electrical connector yields one errors view and one electrical power view, while an
        /// optical connector yields no errors view and one optical power view.
        /// </summary>
        public void UpdateConnectorAdaptiveContent(IConnectorAdaptiveContent contentRx)
        {
            if(contentRx != null)
                m_rxConnectorType = contentRx.ConnectorType;

            AddInterfaceErrorReportSectionViewsIfRequired(contentRx);
        }

        /// <summary>
        /// Deactivates the dynamic builders registered against ConnectorAdaptiveContent. The static
        /// alarms and frequency sections are not affected.
        /// </summary>
        public void InvalidateConnectorAdaptiveContent()
        {
            DeactivateDynamicReportSectionBuilders(ConnectorAdaptiveContent);
        }

        #endregion
        
        #region Constructor

        /// <summary>
        /// Passes the organization ID and services to the base class. All section setup waits for
        /// the initialize callback.
        /// </summary>
        public ConnectorFeatureReportLayoutOrganizer(OrganizationID organizationID, IApplicationCoreReportLayoutOrganizerServicesProvider servicesProvider)
            : base(organizationID, servicesProvider) { }

        #endregion

        #region ApplicationLayoutOrgansizer overrides

        /// <summary>
        /// Fails early so that initialization never registers dynamic builders against a null
        /// controller.
        /// </summary>
        protected override void OnApplicationPreInitialize()
        {
            Guard.ThrowIfTrue(ConnectorAdaptiveContent == null, new ApplicationException("ConnectorAdaptiveContent must be set before PreInitialization"));
        }

        protected override void OnApplicationInitialize()
        {
            // Single-receive mode uses the single-port section types. It also creates the
            // frequency results section and registers it as static right away.
            if (!IsDualRx)
            {
                m_interfaceAlarmsSectionID = ReportBuildingServices.CreateViewID(typeof(InterfaceAlarmsReportSection), new ViewContext(OrganizationID));
                m_interfaceAlarmsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<InterfaceAlarmsReportSection, InterfaceAlarmsReportPresenter, IInterfaceAlarmsReportModelProvider, IInterfaceAlarmsReportView>(m_interfaceAlarmsSectionID);
                m_interfaceErrorsSectionID = ReportBuildingServices.CreateViewID(typeof(InterfaceErrorsReportSection), new ViewContext(OrganizationID));
                m_interfaceErrorsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<InterfaceErrorsReportSection, InterfaceErrorsReportPresenter, IInterfaceErrorsReportModelProvider, IInterfaceErrorsReportView>(m_interfaceErrorsSectionID);
                m_frequencyResultsSectionID = ReportBuildingServices.CreateViewID(typeof(FrequencyResultsReportSection), new ViewContext(OrganizationID));
                m_frequencyResultsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<FrequencyResultsReportSection, FrequencyResultsReportPresenter, IFrequencyResultsReportModelProvider, IFrequencyResultsReportView>(m_frequencyResultsSectionID);
                RegisterStaticBuilder(m_frequencyResultsSectionBuilder);
                m_powerLevelElectricalSectionID = ReportBuildingServices.CreateViewID(typeof(SignalStatisticsElectricalReportSection), new ViewContext(OrganizationID));
                m_powerLevelElectricalSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<SignalStatisticsElectricalReportSection, SignalStatisticsElectricalReportPresenter, ISignalStatisticsElectricalReportModelProvider, ISignalStatisticsElectricalReportView>(m_powerLevelElectricalSectionID);
                m_powerLevelOpticalSectionID = ReportBuildingServices.CreateViewID(typeof(SignalStatisticsOpticalReportSection), new ViewContext(OrganizationID));
                m_powerLevelOpticalSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<SignalStatisticsOpticalReportSection, SignalStatisticsOpticalReportPresenter, ISignalStatisticsOpticalReportModelProvider, ISignalStatisticsOpticalReportView>(m_powerLevelOpticalSectionID);
            }
            else
            {
                // Dual-receive mode swaps in dual-port alarms, errors and power-level types and
                // creates no frequency results section.
                m_interfaceAlarmsSectionID = ReportBuildingServices.CreateViewID(typeof(InterfaceDualRxAlarmsReportSection), new ViewContext(OrganizationID));
                m_interfaceAlarmsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<InterfaceDualRxAlarmsReportSection, InterfaceDualRxAlarmsReportPresenter, IInterfaceDualRxAlarmsReportModelProvider, IInterfaceDualRxAlarmsReportView>(m_interfaceAlarmsSectionID);
                m_interfaceErrorsSectionID = ReportBuildingServices.CreateViewID(typeof(InterfaceDualRxErrorsReportSection), new ViewContext(OrganizationID));
                m_interfaceErrorsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<InterfaceDualRxErrorsReportSection, InterfaceDualRxErrorsReportPresenter, IInterfaceDualRxErrorsReportModelProvider, IInterfaceDualRxErrorsReportView>(m_interfaceErrorsSectionID);
                m_powerLevelElectricalSectionID = ReportBuildingServices.CreateViewID(typeof(SignalStatisticsElectricalDualPortReportSection), new ViewContext(OrganizationID));
                m_powerLevelElectricalSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<SignalStatisticsElectricalDualPortReportSection, SignalStatisticsElectricalDualPortReportPresenter, ISignalStatisticsElectricalDualPortReportModelProvider, ISignalStatisticsElectricalDualPortReportView>(m_powerLevelElectricalSectionID);
                m_powerLevelOpticalSectionID = ReportBuildingServices.CreateViewID(typeof(SignalStatisticsOpticalDualPortReportSection), new ViewContext(OrganizationID));
                m_powerLevelOpticalSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<SignalStatisticsOpticalDualPortReportSection, SignalStatisticsOpticalDualPortReportPresenter, ISignalStatisticsOpticalDualPortReportModelProvider, ISignalStatisticsOpticalDualPortReportView>(m_powerLevelOpticalSectionID);
            }

            // This registration applies in both modes. Alarms is static, while errors and both
            // power-level builders are dynamic and tied to ConnectorAdaptiveContent, so they only
            // get views once UpdateConnectorAdaptiveContent supplies them.
            RegisterStaticBuilder(m_interfaceAlarmsSectionBuilder);
            RegisterDynamicReportSectionBuilder(m_interfaceErrorsSectionID, m_interfaceErrorsSectionBuilder, ConnectorAdaptiveContent);
            RegisterDynamicReportSectionBuilder(m_powerLevelElectricalSectionID, m_powerLevelElectricalSectionBuilder, ConnectorAdaptiveContent);
            RegisterDynamicReportSectionBuilder(m_powerLevelOpticalSectionID, m_powerLevelOpticalSectionBuilder, ConnectorAdaptiveContent);
        }

        protected override void OnApplicationUninitialize()
        {
            // Clears every pair, including the frequency pair that dual-receive mode never set.
            m_interfaceAlarmsSectionID = null;
            m_interfaceAlarmsSectionBuilder = null;

            m_interfaceErrorsSectionID = null;
            m_interfaceErrorsSectionBuilder = null;

            m_powerLevelElectricalSectionBuilder = null;
            m_powerLevelElectricalSectionID = null;

            m_powerLevelOpticalSectionBuilder = null;
            m_powerLevelOpticalSectionID = null;

            m_frequencyResultsSectionID = null;
            m_frequencyResultsSectionBuilder = null;
        }

        protected override void OnApplicationActivate()
        {
            // In both modes the alarms section is added under the Interface title at
            // InterfaceAlarmsReportPosition.
            IReportListViewInfo alarmsSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, Properties.LanguageResources.Interface, false, InterfaceAlarmsReportPosition);
            SectionRegistration.Add(m_interfaceAlarmsSectionBuilder, alarmsSectionViewInfo, AlarmsSectionWorkspaceID);

            // Uses the same IsDualRx test as initialization, so only a frequency builder that was
            // actually created is added.
            if (!IsDualRx)
            {
                IReportListViewInfo frequencyResultsSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, Properties.LanguageResources.FrequencyCaption, false, FrequencyResultsReportPosition);
                SectionRegistration.Add(m_frequencyResultsSectionBuilder, frequencyResultsSectionViewInfo, FrequencyResultsSectionWorkspaceID);
            }

        }

        protected override void OnApplicationDeactivate()
        {
            // Removes by view ID what activation added. Dynamic sections are left alone here,
            // since InvalidateConnectorAdaptiveContent handles them.
            SectionRegistration.Remove(m_interfaceAlarmsSectionID);

            if(!IsDualRx)
                SectionRegistration.Remove(m_frequencyResultsSectionID);
        }

        #endregion

        /// <summary>
        /// Builds fresh dictionaries on each call, keyed by builder ViewID, and hands both to their
        /// workspaces even when they are empty. Null content therefore gives both workspaces an
        /// empty view set.
        /// </summary>
        private void AddInterfaceErrorReportSectionViewsIfRequired(IConnectorAdaptiveContent contentRx)
        {
            Dictionary<ViewID, IReportSectionViewInfo> errorsSectionViews = new Dictionary<ViewID, IReportSectionViewInfo>();
            Dictionary<ViewID, IReportSectionViewInfo> powerLevelSectionViews = new Dictionary<ViewID, IReportSectionViewInfo>();

            if (contentRx != null)
            {
                // Electrical connectors get the errors view plus the electrical power view, and
                // only electrical types get an errors view at all.
                if(ConnectorUtil.IsElectrical(m_rxConnectorType))
                {
                    IReportListViewInfo interfaceErrorsSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, Properties.LanguageResources.Interface, false, InterfaceErrorsReportPosition);
                    errorsSectionViews.Add(m_interfaceErrorsSectionBuilder.ViewID, interfaceErrorsSectionViewInfo);

                    IReportListViewInfo powerLevelSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, Properties.LanguageResources.Statistics, false, PowerLevelPosition);
                    powerLevelSectionViews.Add(m_powerLevelElectricalSectionBuilder.ViewID, powerLevelSectionViewInfo);
                }

                // This check runs independently of the electrical one. A type that passes both
                // adds both power views, and since they have distinct view IDs, Add does not hit a
                // duplicate key.
                if(ConnectorUtil.IsOptical(m_rxConnectorType))
                {
                    IReportListViewInfo textPowerLevelSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, Properties.LanguageResources.Statistics, false, PowerLevelPosition);
                    powerLevelSectionViews.Add(m_powerLevelOpticalSectionBuilder.ViewID, textPowerLevelSectionViewInfo);
                }
            }

            // The errors workspace is updated first, then the power-level workspace, each with
            // whatever its dictionary now holds.
            UpdateDynamicContentWorkspace(ErrorSectionWorkspaceID, errorsSectionViews, ConnectorAdaptiveContent);
            UpdateDynamicContentWorkspace(PowerLevelSectionWorkspaceID, powerLevelSectionViews, ConnectorAdaptiveContent);
        }
    }

}
