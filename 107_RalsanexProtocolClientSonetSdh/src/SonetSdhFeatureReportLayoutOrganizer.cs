/*
 * Creates and lays out the SONET/SDH report sections: alarms, errors, traces/labels results and
 * setup, and high-order, low-order, line/MS and section/RS performance monitoring.
 * OnApplicationInitialize makes a view ID and a builder for each section, registering the
 * high-order, line/MS and section/RS performance builders as static and the others as dynamic
 * builders tied to the adaptive-content controller. UpdateSonetSdhLopTypeLayouts rebuilds the
 * view-info collections of the dynamic workspaces from the Tx or Rx adaptive content.
 * OnApplicationActivate and OnApplicationDeactivate add and remove the three static performance
 * sections when an Rx direction exists. DirectionConfiguration may be assigned only between
 * initialize (or deactivate) and pre-activate, and pre-activate requires it to have been assigned.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
   /// <summary>
   /// Builds and arranges the report sections of the SONET/SDH feature.
   /// </summary>
   public sealed class SonetSdhFeatureReportLayoutOrganizer : ApplicationCoreReportLayoutOrganizer, ISonetSdhFeatureReportLayoutOrganizer, ISonetSdhFeatureReportLayoutParam, ITraceLabelTxLayoutParam, ITraceLabelTxRxLayoutParam
   {

      /// <summary>
      /// Each section kind keeps a pair: the ViewID made in OnApplicationInitialize and the builder
      /// created from it. Both are nulled in OnApplicationUninitialize, so they hold values only
      /// between those two calls.
      /// </summary>
      private ViewID m_sectionLineRsMsAlarmsSectionID;

      private IApplicationReportSectionBuilder m_sectionLineRsMsAlarmsSectionBuilder;

      private ViewID m_stsAuAlarmsSectionID;

      private IApplicationReportSectionBuilder m_stsAuAlarmsSectionBuilder;

      private ViewID m_vtTuAlarmsSectionID;

      private IApplicationReportSectionBuilder m_vtTuAlarmsSectionBuilder;

      private ViewID m_sectionLineRsMsErrorsSectionID;

      private IApplicationReportSectionBuilder m_sectionLineRsMsErrorsSectionBuilder;

      private ViewID m_stsAuErrorsSectionID;

      private IApplicationReportSectionBuilder m_stsAuErrorsSectionBuilder;

      private ViewID m_vtTuErrorsSectionID;

      private IApplicationReportSectionBuilder m_vtTuErrorsSectionBuilder;

      private ViewID m_tracesLabelsSetupSectionID;

      private IApplicationReportSectionBuilder m_tracesLabelsSetupSectionBuilder;

      private ViewID m_tracesLabelsSectionID;

      private IApplicationReportSectionBuilder m_tracesLabelsSectionBuilder;

      /// <summary>
      /// Backing value of DirectionConfiguration. IsTxPresent and IsRxPresent derive the active
      /// directions from it: TxOnly means no Rx, and RxOnly means no Tx.
      /// </summary>
      private DirectionConfiguration m_directionConfiguration;

      /// <summary>
      /// Window for the DirectionConfiguration setter. It is true after OnApplicationInitialize and
      /// after OnApplicationDeactivate, and false before the first initialize, after
      /// OnApplicationPreActivate and after OnApplicationUninitialize.
      /// </summary>
      private bool m_directionConfigurationSetPermitted = false;

      /// <summary>
      /// Records that DirectionConfiguration has been assigned at least once, which
      /// OnApplicationPreActivate requires. Nothing in this class clears it, so a value set in an
      /// earlier cycle still satisfies later pre-activations.
      /// </summary>
      private bool m_directionConfigurationSet = false;

      /// <summary>
      /// The high-order performance section is a static builder. It enters its workspace in
      /// OnApplicationActivate rather than through the dynamic update.
      /// </summary>
      private ViewID m_perfMonitoringHopSectionID;

      private IApplicationReportSectionBuilder m_perfMonitoringHopSectionBuilder;

      /// <summary>
      /// The low-order performance section is dynamic. UpdateSonetSdhLopTypeLayouts places it only
      /// when LoType is not None.
      /// </summary>
      private ViewID m_perfMonitoringLopSectionID;

      private IApplicationReportSectionBuilder m_perfMonitoringLopSectionBuilder;

      private ViewID m_perfMonitoringLineMsSectionID;

      private IApplicationReportSectionBuilder m_perfMonitoringLineMsSectionBuilder;

      private ViewID m_perfMonitoringSectionRsSectionID;

      private IApplicationReportSectionBuilder m_perfMonitoringSectionRsSectionBuilder;


      /// <summary>
      /// Initializes a new instance of the <see cref="SonetSdhFeatureReportLayoutOrganizer"/> class.
      /// </summary>
      /// <param name="organizationID">The organization ID.</param>
      /// <param name="servicesProvider">The services provider.</param>
      public SonetSdhFeatureReportLayoutOrganizer(OrganizationID organizationID, IApplicationCoreReportLayoutOrganizerServicesProvider servicesProvider) : base(organizationID, servicesProvider)
      {

      }

      protected override void OnApplicationPreInitialize()
      {
      }

      /// <summary>
      /// Opens the direction setter window first, so the owner can assign DirectionConfiguration
      /// before pre-activate. Each ViewID is built from the section type and a ViewContext on this
      /// OrganizationID and is then handed to the builder factory, so every ID must exist before
      /// its builder is created.
      /// </summary>
      protected override void OnApplicationInitialize()
      {
         m_directionConfigurationSetPermitted = true;
         #region Alarms Report Sections

         m_sectionLineRsMsAlarmsSectionID = ReportBuildingServices.CreateViewID(typeof(SonetSdhSectionLineRsMsAlarmsReportSection), new ViewContext(OrganizationID));
         // Alarm and error builders pass ISonetSdhFeatureReportLayoutParam as a type argument, and
         // this class implements it. The performance builders use the overload without a layout
         // parameter type.
         m_sectionLineRsMsAlarmsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<SonetSdhSectionLineRsMsAlarmsReportSection, SonetSdhSectionLineRsMsAlarmsReportPresenter, ISonetSdhSectionLineRsMsAlarmsReportModelProvider, ISonetSdhFeatureReportLayoutParam, ISonetSdhSectionLineRsMsAlarmsReportView>(m_sectionLineRsMsAlarmsSectionID);

         m_stsAuAlarmsSectionID = ReportBuildingServices.CreateViewID(typeof(SonetSdhStsAuAlarmsReportSection), new ViewContext(OrganizationID));
         m_stsAuAlarmsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<SonetSdhStsAuAlarmsReportSection, SonetSdhStsAuAlarmsReportPresenter, ISonetSdhStsAuAlarmsReportModelProvider, ISonetSdhFeatureReportLayoutParam, ISonetSdhStsAuAlarmsReportView>(m_stsAuAlarmsSectionID);

         m_vtTuAlarmsSectionID = ReportBuildingServices.CreateViewID(typeof(SonetSdhVtTuAlarmsReportSection), new ViewContext(OrganizationID));
         m_vtTuAlarmsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<SonetSdhVtTuAlarmsReportSection, SonetSdhVtTuAlarmsReportPresenter, ISonetSdhVtTuAlarmsReportModelProvider, ISonetSdhFeatureReportLayoutParam, ISonetSdhVtTuAlarmsReportView>(m_vtTuAlarmsSectionID);

         // The alarm builders join the dynamic set only when an adaptive-content controller was
         // assigned before initialize. With a null controller they are created but not registered
         // here.
         if (SonetSdhAndLopTypeChangeAdaptiveContent != null)
         {
            RegisterDynamicReportSectionBuilder(m_sectionLineRsMsAlarmsSectionID, m_sectionLineRsMsAlarmsSectionBuilder, SonetSdhAndLopTypeChangeAdaptiveContent);
            RegisterDynamicReportSectionBuilder(m_stsAuAlarmsSectionID, m_stsAuAlarmsSectionBuilder, SonetSdhAndLopTypeChangeAdaptiveContent);
            RegisterDynamicReportSectionBuilder(m_vtTuAlarmsSectionID, m_vtTuAlarmsSectionBuilder, SonetSdhAndLopTypeChangeAdaptiveContent);
         }

         #endregion

         #region Errors Report Sections

         m_sectionLineRsMsErrorsSectionID = ReportBuildingServices.CreateViewID(typeof(SonetSdhSectionLineRsMsErrorsReportSection), new ViewContext(OrganizationID));
         m_sectionLineRsMsErrorsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<SonetSdhSectionLineRsMsErrorsReportSection, SonetSdhSectionLineRsMsErrorsReportPresenter, ISonetSdhSectionLineRsMsErrorsReportModelProvider, ISonetSdhFeatureReportLayoutParam, ISonetSdhSectionLineRsMsErrorsReportView>(m_sectionLineRsMsErrorsSectionID);

         m_stsAuErrorsSectionID = ReportBuildingServices.CreateViewID(typeof(SonetSdhStsAuErrorsReportSection), new ViewContext(OrganizationID));
         m_stsAuErrorsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<SonetSdhStsAuErrorsReportSection, SonetSdhStsAuErrorsReportPresenter, ISonetSdhStsAuErrorsReportModelProvider, ISonetSdhFeatureReportLayoutParam, ISonetSdhStsAuErrorsReportView>(m_stsAuErrorsSectionID);

         m_vtTuErrorsSectionID = ReportBuildingServices.CreateViewID(typeof(SonetSdhVtTuErrorsReportSection), new ViewContext(OrganizationID));
         m_vtTuErrorsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<SonetSdhVtTuErrorsReportSection, SonetSdhVtTuErrorsReportPresenter, ISonetSdhVtTuErrorsReportModelProvider, ISonetSdhFeatureReportLayoutParam, ISonetSdhVtTuErrorsReportView>(m_vtTuErrorsSectionID);

         // Same null test as for the alarms: the error builders become dynamic only if
         // SonetSdhAndLopTypeChangeAdaptiveContent is set.
         if (SonetSdhAndLopTypeChangeAdaptiveContent != null)
         {
            RegisterDynamicReportSectionBuilder(m_sectionLineRsMsErrorsSectionID, m_sectionLineRsMsErrorsSectionBuilder, SonetSdhAndLopTypeChangeAdaptiveContent);
            RegisterDynamicReportSectionBuilder(m_stsAuErrorsSectionID, m_stsAuErrorsSectionBuilder, SonetSdhAndLopTypeChangeAdaptiveContent);
            RegisterDynamicReportSectionBuilder(m_vtTuErrorsSectionID, m_vtTuErrorsSectionBuilder, SonetSdhAndLopTypeChangeAdaptiveContent);
         }
         #endregion

         #region Performance monitoring sections

         m_perfMonitoringHopSectionID = ReportBuildingServices.CreateViewID(typeof(HopPerformanceMonitoringReportSection), new ViewContext(OrganizationID));
         m_perfMonitoringHopSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<HopPerformanceMonitoringReportSection, HopPerformanceMonitoringPresenter, IHopPerformanceMonitoringModelProvider, IHopPerformanceMonitoringView>(m_perfMonitoringHopSectionID);
         // The high-order, line/MS and section/RS builders are registered as static. Their
         // placement into PerformanceMonitoringSectionWorkspaceID happens in
         // OnApplicationActivate.
         RegisterStaticBuilder(m_perfMonitoringHopSectionBuilder);

         m_perfMonitoringLopSectionID = ReportBuildingServices.CreateViewID(typeof(LopPerformanceMonitoringReportSection), new ViewContext(OrganizationID));
         m_perfMonitoringLopSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<LopPerformanceMonitoringReportSection, LopPerformanceMonitoringPresenter, ILopPerformanceMonitoringModelProvider, ILopPerformanceMonitoringView>(m_perfMonitoringLopSectionID);
         // Unlike the other three performance builders, the low-order one is registered as
         // dynamic, because whether it is shown depends on the low-order type taken from the
         // adaptive content.
         if (SonetSdhAndLopTypeChangeAdaptiveContent != null)
         {
            RegisterDynamicReportSectionBuilder(m_perfMonitoringLopSectionID, m_perfMonitoringLopSectionBuilder, SonetSdhAndLopTypeChangeAdaptiveContent);
         }

         m_perfMonitoringLineMsSectionID = ReportBuildingServices.CreateViewID(typeof(LineMsPerformanceMonitoringReportSection), new ViewContext(OrganizationID));
         m_perfMonitoringLineMsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<LineMsPerformanceMonitoringReportSection, LineMsPerformanceMonitoringPresenter, ILineMsPerformanceMonitoringModelProvider, ILineMsPerformanceMonitoringView>(m_perfMonitoringLineMsSectionID);
         RegisterStaticBuilder(m_perfMonitoringLineMsSectionBuilder);

         m_perfMonitoringSectionRsSectionID = ReportBuildingServices.CreateViewID(typeof(SectionRsPerformanceMonitoringReportSection), new ViewContext(OrganizationID));
         m_perfMonitoringSectionRsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<SectionRsPerformanceMonitoringReportSection, SectionRsPerformanceMonitoringPresenter, ISectionRsPerformanceMonitoringModelProvider, ISectionRsPerformanceMonitoringView>(m_perfMonitoringSectionRsSectionID);
         RegisterStaticBuilder(m_perfMonitoringSectionRsSectionBuilder);

         #endregion
         #region TraceLabel Report Sections

         m_tracesLabelsSectionID = ReportBuildingServices.CreateViewID(typeof(TracesLabelsResultReportSection), new ViewContext(OrganizationID));
         // The results builder takes ITraceLabelTxRxLayoutParam and the setup builder takes
         // ITraceLabelTxLayoutParam. This class implements both.
         m_tracesLabelsSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<TracesLabelsResultReportSection, TracesLabelsResultReportSectionPresenter, ITracesLabelsResultReportSectionModelProvider, ITraceLabelTxRxLayoutParam, ITracesLabelsResultReportSectionView>(m_tracesLabelsSectionID);
         // Both trace/label builders are registered without the null test applied to the alarm,
         // error and low-order builders.
         RegisterDynamicReportSectionBuilder(m_tracesLabelsSectionID, m_tracesLabelsSectionBuilder, SonetSdhAndLopTypeChangeAdaptiveContent);

         m_tracesLabelsSetupSectionID = ReportBuildingServices.CreateViewID(typeof(TracesLabelsSetupReportSection), new ViewContext(OrganizationID));
         m_tracesLabelsSetupSectionBuilder = ReportBuilderFactory.CreateApplicationReportSectionBuilder<TracesLabelsSetupReportSection, TracesLabelsSetupReportSectionPresenter, ITracesLabelsSetupReportSectionModelProvider, ITraceLabelTxLayoutParam, ITracesLabelsSetupReportSectionView>(m_tracesLabelsSetupSectionID);
         RegisterDynamicReportSectionBuilder(m_tracesLabelsSetupSectionID, m_tracesLabelsSetupSectionBuilder, SonetSdhAndLopTypeChangeAdaptiveContent);

         #endregion
      }

      /// <summary>
      /// Drops every ID and builder reference and closes the direction setter window.
      /// m_directionConfigurationSet keeps its value.
      /// </summary>
      protected override void OnApplicationUninitialize()
      {
         m_sectionLineRsMsAlarmsSectionID = null;
         m_sectionLineRsMsAlarmsSectionBuilder = null;

         m_stsAuAlarmsSectionID = null;
         m_stsAuAlarmsSectionBuilder = null;

         m_vtTuAlarmsSectionID = null;
         m_vtTuAlarmsSectionBuilder = null;

         m_sectionLineRsMsErrorsSectionID = null;
         m_sectionLineRsMsErrorsSectionBuilder = null;

         m_stsAuErrorsSectionID = null;
         m_stsAuErrorsSectionBuilder = null;

         m_vtTuErrorsSectionID = null;
         m_vtTuErrorsSectionBuilder = null;

         m_tracesLabelsSetupSectionID = null;
         m_tracesLabelsSetupSectionBuilder = null;

         m_tracesLabelsSectionID = null;
         m_tracesLabelsSectionBuilder = null;

         m_perfMonitoringHopSectionID = null;
         m_perfMonitoringHopSectionBuilder = null;

         m_perfMonitoringLopSectionID = null;
         m_perfMonitoringLopSectionBuilder = null;

         m_perfMonitoringLineMsSectionID = null;
         m_perfMonitoringLineMsSectionBuilder = null;

         m_perfMonitoringSectionRsSectionID = null;
         m_perfMonitoringSectionRsSectionBuilder = null;
         m_directionConfigurationSetPermitted = false;

      }

      /// <summary>
      /// Closes the setter window before checking the flag. From here until
      /// OnApplicationDeactivate, any assignment to DirectionConfiguration meets its guard.
      /// </summary>
      protected override void OnApplicationPreActivate()
      {
         m_directionConfigurationSetPermitted = false;
         // The guard gets an ApplicationException for the case where no assignment to
         // DirectionConfiguration has happened by pre-activate.
         Guard.ThrowIfFalse(m_directionConfigurationSet, new ApplicationException("DirectionConfiguration must be set at this point(PreActivate)"));
      }

      protected override void OnApplicationActivate()
      {
         // The static performance sections are added only when Rx is present, meaning any
         // configuration other than TxOnly. Captions come from SonetSdhModeRx, as last written by
         // UpdateSonetSdhLopTypeLayouts: Sonet gives the STS, Line and Section resources, and any
         // other value gives AU, MS and RS. All three share PerformanceMonitoringReportPosition.
         if (IsRxPresent())
         {
            IReportListViewInfo perfMonitoringHopViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, (SonetSdhModeRx == SonetSdhMode.Sonet ? LanguageResources.STS : LanguageResources.AU), false, PerformanceMonitoringReportPosition);
            SectionRegistration.Add(m_perfMonitoringHopSectionBuilder, perfMonitoringHopViewInfo, PerformanceMonitoringSectionWorkspaceID);
            IReportListViewInfo perfMonitoringLineMsViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, (SonetSdhModeRx == SonetSdhMode.Sonet ? LanguageResources.Line : LanguageResources.MS), false, PerformanceMonitoringReportPosition);
            SectionRegistration.Add(m_perfMonitoringLineMsSectionBuilder, perfMonitoringLineMsViewInfo, PerformanceMonitoringSectionWorkspaceID);
            IReportListViewInfo perfMonitoringSectionRsViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, (SonetSdhModeRx == SonetSdhMode.Sonet ? LanguageResources.Section : LanguageResources.RS), false, PerformanceMonitoringReportPosition);
            SectionRegistration.Add(m_perfMonitoringSectionRsSectionBuilder, perfMonitoringSectionRsViewInfo, PerformanceMonitoringSectionWorkspaceID);
         }
      }

      /// <summary>
      /// Removes by ViewID the three sections that activate added, under the same IsRxPresent test.
      /// DirectionConfiguration cannot be assigned between pre-activate and this point, so the test
      /// matches the one made at activation. The window reopens only after removal.
      /// </summary>
      protected override void OnApplicationDeactivate()
      {
         if (IsRxPresent())
         {
            SectionRegistration.Remove(m_perfMonitoringHopSectionID);
            SectionRegistration.Remove(m_perfMonitoringLineMsSectionID);
            SectionRegistration.Remove(m_perfMonitoringSectionRsSectionID);
         }
         m_directionConfigurationSetPermitted = true;
      }
      /// <summary>
      /// Workspace that receives the static performance sections at activate and the low-order
      /// performance section from UpdateSonetSdhLopTypeLayouts.
      /// </summary>
      public ViewID PerformanceMonitoringSectionWorkspaceID
      { private get; set; }
      #region ISonetSdhFeatureReportLayoutParam Members
      /// <summary>
      /// One position is shared by all four performance sections, the high-order, low-order,
      /// line/MS and section/RS ones.
      /// </summary>
      public uint PerformanceMonitoringReportPosition
      {
         private get;
         set;
      }

      /// <summary>
      /// Target of the first UpdateDynamicContentWorkspace call, which receives the alarm view
      /// infos.
      /// </summary>
      public ViewID AlarmsSectionWorkspaceID
      {
         private get;
         set;
      }

      /// <summary>
      /// Alarm positions are passed to CreateListWorkspaceViewInfo for the section/line (RS/MS),
      /// STS/AU and VT/TU alarm sections respectively.
      /// </summary>
      public uint SectionLineRsMsAlarmReportPosition
      {
         private get;
         set;
      }
      public uint StsAuAlarmReportPosition
      {
         private get;
         set;
      }
      public uint VtTuAlarmReportPosition
      {
         private get;
         set;
      }
      /// <summary>
      /// Target of the error view infos. The three positions below play the same role for the error
      /// sections as the alarm positions above.
      /// </summary>
      public ViewID ErrorsSectionWorkspaceID
      {
         private get;
         set;
      }

      public uint SectionLineRsMsErrorReportPosition
      {
         private get;
         set;
      }
      public uint StsAuErrorReportPosition
      {
         private get;
         set;
      }
      public uint VtTuErrorReportPosition
      {
         private get;
         set;
      }
      /// <summary>
      /// Used in initialize to decide and perform dynamic registration, and passed to
      /// UpdateDynamicContentWorkspace and DeactivateDynamicReportSectionBuilders. It must be set
      /// before OnApplicationInitialize for the alarm, error and low-order builders to be
      /// registered.
      /// </summary>
      public IAdaptiveContentLayoutController SonetSdhAndLopTypeChangeAdaptiveContent
      { private get; set; }

      /// <summary>
      /// Starts five empty dictionaries, fills some of them depending on direction and low-order
      /// type, and then always sends all five to their workspaces. A section left out this time is
      /// therefore simply absent from the collection sent.
      /// </summary>
      public void UpdateSonetSdhLopTypeLayouts(ISonetSdhAndLopTypeChangeAdaptiveContent adaptiveContentTx, ISonetSdhAndLopTypeChangeAdaptiveContent adaptiveContentRx)
      {
         Dictionary<ViewID, IReportSectionViewInfo> alarmsSectionViewInfoCollection = new Dictionary<ViewID, IReportSectionViewInfo>();
         Dictionary<ViewID, IReportSectionViewInfo> errorsSectionViewInfoCollection = new Dictionary<ViewID, IReportSectionViewInfo>();
         Dictionary<ViewID, IReportSectionViewInfo> tracesLabelsSectionViewInfoCollection = new Dictionary<ViewID, IReportSectionViewInfo>();
         Dictionary<ViewID, IReportSectionViewInfo> tracesLabelsInTestSetupSectionViewInfoCollection = new Dictionary<ViewID, IReportSectionViewInfo>();
         Dictionary<ViewID, IReportSectionViewInfo> perfMonitoringSectionViewInfoCollection = new Dictionary<ViewID, IReportSectionViewInfo>();

         // Uses the Rx content unless the configuration is TxOnly. For example, RxOnly uses
         // adaptiveContentRx and TxOnly uses adaptiveContentTx. The chosen content alone supplies
         // SonetSdhMode, LoType and HoType.
         var adaptiveContent = (DirectionConfiguration != DirectionConfiguration.TxOnly ? adaptiveContentRx : adaptiveContentTx);
         if (adaptiveContent != null)
         {
            SonetSdhMode = adaptiveContent.SonetSdhMode;
            LoType = adaptiveContent.LoType;
            HoType = adaptiveContent.HoType;

            // The Tx values are copied from the same chosen content. Under TxOnly that is the Tx
            // content; under any configuration other than TxOnly or RxOnly it is the Rx content.
            if (IsTxPresent())
            {
               LoTypeTx = adaptiveContent.LoType;
               SonetSdhModeTx = adaptiveContent.SonetSdhMode;
            }
            else
            {
               LoTypeTx = LoType.None;
               SonetSdhModeTx = SonetSdhMode.Other;
            }

            if (IsRxPresent())
            {
               LoTypeRx = adaptiveContent.LoType;
               SonetSdhModeRx = adaptiveContent.SonetSdhMode;
               // For Sonet the caption joins the Section and Line resources with a slash through
               // "{0}/{1}". Any other mode joins RS and MS instead.
               string sectionLineRsMsSectionViewInfoCaption = (SonetSdhMode == SonetSdhMode.Sonet ? string.Format("{0}/{1}", LanguageResources.Section, LanguageResources.Line) : string.Format("{0}/{1}", LanguageResources.RS, LanguageResources.MS));
               string stsAuViewInfoCaption = (SonetSdhMode == SonetSdhMode.Sonet ? LanguageResources.STS : LanguageResources.AU);
               #region Alarms

               // Every view info here uses disabled title numbering and ExtendFromParent
               // indentation. Only the caption and the report position vary between sections.
               IReportListViewInfo sectionLineRsMsAlarmsSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, sectionLineRsMsSectionViewInfoCaption, false, SectionLineRsMsAlarmReportPosition);
               alarmsSectionViewInfoCollection.Add(m_sectionLineRsMsAlarmsSectionBuilder.ViewID, sectionLineRsMsAlarmsSectionViewInfo);
               IReportListViewInfo stsAuAlarmsSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, stsAuViewInfoCaption, false, StsAuAlarmReportPosition);
               alarmsSectionViewInfoCollection.Add(m_stsAuAlarmsSectionBuilder.ViewID, stsAuAlarmsSectionViewInfo);

               #endregion

               #region Errors

               IReportListViewInfo sectionLineRsMsErrorsSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, sectionLineRsMsSectionViewInfoCaption, false, SectionLineRsMsErrorReportPosition);
               errorsSectionViewInfoCollection.Add(m_sectionLineRsMsErrorsSectionBuilder.ViewID, sectionLineRsMsErrorsSectionViewInfo);
               IReportListViewInfo stsAuErrorsSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, stsAuViewInfoCaption, false, StsAuErrorReportPosition);
               errorsSectionViewInfoCollection.Add(m_stsAuErrorsSectionBuilder.ViewID, stsAuErrorsSectionViewInfo);

               #endregion

               // The VT/TU alarm, error and low-order performance monitoring sections appear only
               // when a low-order type is in use. With LoType.None they are left out and LoTypeRx
               // is forced to Other, even though it was just assigned above.
               if (LoType != LoType.None)
               {
                  // Both VT/TU sections share this caption. The low-order performance caption
                  // below tests SonetSdhModeRx instead, which was just set to the same mode, so
                  // all three captions agree.
                  string vTtUViewInfoCaption = (SonetSdhMode == SonetSdhMode.Sonet ? LanguageResources.VT : LanguageResources.TU);
                  IReportListViewInfo vtTuAlarmsSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, vTtUViewInfoCaption, false, VtTuAlarmReportPosition);
                  alarmsSectionViewInfoCollection.Add(m_vtTuAlarmsSectionBuilder.ViewID, vtTuAlarmsSectionViewInfo);


                  IReportListViewInfo vtTuErrorsSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, vTtUViewInfoCaption, false, VtTuErrorReportPosition);
                  errorsSectionViewInfoCollection.Add(m_vtTuErrorsSectionBuilder.ViewID, vtTuErrorsSectionViewInfo);

                  IReportListViewInfo perfMonitoringLopSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, (SonetSdhModeRx == SonetSdhMode.Sonet ? LanguageResources.VT : LanguageResources.TU), false, PerformanceMonitoringReportPosition);
                  // Each dictionary is new on every call, so Add cannot meet a key left from a
                  // previous update.
                  perfMonitoringSectionViewInfoCollection.Add(m_perfMonitoringLopSectionBuilder.ViewID, perfMonitoringLopSectionViewInfo);
               }
               else
               {
                  // On this path LoTypeRx ends as LoType.None, while SonetSdhModeRx keeps the mode
                  // read from the adaptive content.
                  LoTypeRx = LoType.None;
               }
               // Titled like the other sections (with Disabled indentation the title text is never set).
               IReportListViewInfo tracesLabelsSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, false, LanguageResources.TracesLabelsTitle, false, TracesLabelsReportPosition);
               tracesLabelsSectionViewInfoCollection.Add(m_tracesLabelsSectionBuilder.ViewID, tracesLabelsSectionViewInfo);
            }
            else
            {

               // Both the Rx low-order type and the Rx mode are reset in this branch.
               LoTypeRx = LoType.None;
               SonetSdhModeRx = SonetSdhMode.Other;
            }

            // The traces/labels setup section goes to its own workspace at
            // TracesLabelsInTestSetupReportPosition whenever Tx is present, that is, for any
            // configuration except RxOnly.
            if (IsTxPresent())
            {
               IReportListViewInfo tracesLabelsInTestSetupSectionViewInfo = ReportBuildingServices.CreateListWorkspaceViewInfo(true, TitleNumberingMode.Disabled, TitleIndentationMode.ExtendFromParent, true, LanguageResources.TracesLabelsTitle, false, TracesLabelsInTestSetupReportPosition);
               tracesLabelsInTestSetupSectionViewInfoCollection.Add(m_tracesLabelsSetupSectionBuilder.ViewID, tracesLabelsInTestSetupSectionViewInfo);
            }
         }
         else
         {
            // With no adaptive content, all four Tx and Rx values are reset. SonetSdhMode, LoType
            // and HoType keep whatever the last non-null update set.
            LoTypeTx = LoType.None;
            SonetSdhModeTx = SonetSdhMode.Other;
            LoTypeRx = LoType.None;
            SonetSdhModeRx = SonetSdhMode.Other;
         }
         // These five updates run in a fixed order on every path, including the null-content path,
         // where each receives an empty dictionary.
         UpdateDynamicContentWorkspace(AlarmsSectionWorkspaceID, alarmsSectionViewInfoCollection, SonetSdhAndLopTypeChangeAdaptiveContent);
         UpdateDynamicContentWorkspace(ErrorsSectionWorkspaceID, errorsSectionViewInfoCollection, SonetSdhAndLopTypeChangeAdaptiveContent);
         UpdateDynamicContentWorkspace(TracesLabelsSectionWorkspaceID, tracesLabelsSectionViewInfoCollection, SonetSdhAndLopTypeChangeAdaptiveContent);
         UpdateDynamicContentWorkspace(TracesLabelsInTestSetupSectionWorkspaceID, tracesLabelsInTestSetupSectionViewInfoCollection, SonetSdhAndLopTypeChangeAdaptiveContent);
         UpdateDynamicContentWorkspace(PerformanceMonitoringSectionWorkspaceID, perfMonitoringSectionViewInfoCollection, SonetSdhAndLopTypeChangeAdaptiveContent);
      }

      /// <summary>
      /// Hands the controller to DeactivateDynamicReportSectionBuilders. Unlike
      /// UpdateSonetSdhLopTypeLayouts, it leaves the mode and type properties untouched.
      /// </summary>
      public void InvalidateSonetSdhLopTypeLayouts()
      {
         DeactivateDynamicReportSectionBuilders(SonetSdhAndLopTypeChangeAdaptiveContent);
      }

      /// <summary>
      /// Workspace for the Tx-side traces/labels setup section, used only when Tx is present.
      /// </summary>
      public ViewID TracesLabelsInTestSetupSectionWorkspaceID
      { private get; set; }

      /// <summary>
      /// Workspace for the traces/labels results section, used only when Rx is present.
      /// </summary>
      public ViewID TracesLabelsSectionWorkspaceID
      { private get; set; }

      public uint TracesLabelsInTestSetupReportPosition
      { private get; set; }

      public uint TracesLabelsReportPosition
      { private get; set; }

      /// <summary>
      /// Gets or sets the direction configuration.
      /// </summary>
      /// <value>The direction configuration.</value>
      public DirectionConfiguration DirectionConfiguration
      {
         get
         {
            return m_directionConfiguration;
         }
         set
         {
            // Assignment is accepted only inside the window kept by
            // m_directionConfigurationSetPermitted. On success, the flag below marks the value as
            // set for OnApplicationPreActivate.
            Guard.ThrowIfFalse(m_directionConfigurationSetPermitted, new ApplicationException("DirectionConfiguration must be set  before PreActivation."));
            m_directionConfiguration = value;
            m_directionConfigurationSet = true;
         }
      }

      #endregion

      #region ISonetSdhAndLopTypeAdaptiveContent Members

      /// <summary>
      /// SonetSdhMode, LoType and HoType are written only by UpdateSonetSdhLopTypeLayouts, from the
      /// content it selects, and they are not reset when that content is null.
      /// </summary>
      public SonetSdhMode SonetSdhMode { get; private set; }

      public LoType LoType
      {
         get;
         private set;
      }

      public HoType HoType
      {
         get;
         private set;
      }
      #endregion

      #region ISonetSdhTxRxLayoutParam Members

      /// <summary>
      /// The Tx values copy the selected content when Tx is present. Otherwise they are LoType.None
      /// and SonetSdhMode.Other.
      /// </summary>
      public SonetSdhMode SonetSdhModeTx { get; private set; }

      public LoType LoTypeTx
      {
         get;
         private set;
      }

      /// <summary>
      /// True for every configuration except RxOnly, so a configuration other than TxOnly or RxOnly
      /// reports both Tx and Rx as present.
      /// </summary>
      private bool IsTxPresent()
      {
         return (DirectionConfiguration != DirectionConfiguration.RxOnly);
      }

      private bool IsRxPresent()
      {
         return (DirectionConfiguration != DirectionConfiguration.TxOnly);
      }

      /// <summary>
      /// The Rx values copy the selected content when Rx is present. OnApplicationActivate reads
      /// SonetSdhModeRx for its captions, so it reflects the most recent update.
      /// </summary>
      public SonetSdhMode SonetSdhModeRx { get; private set; }

      public LoType LoTypeRx
      {
         get;
         private set;
      }

      #endregion
   }
}
