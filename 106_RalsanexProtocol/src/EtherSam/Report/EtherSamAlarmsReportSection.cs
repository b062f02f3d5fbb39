/*
 * Builds the EtherSAM alarms part of a test report out of page models fetched from the page model
 * provider. The constructor does all the work: it fetches and refreshes the models, reads from the
 * overview model whether the test is a dual test setup, and adds the inherited m_table. It then
 * appends WIS alarm rows to that table when port 1 is an optical 10G WAN interface, adds a QoS
 * heading section, and adds one section per enabled service. Each service section has a title
 * table followed by a table of frame loss and out-of-sequence seconds. The fields title and
 * reportAlarmsSection are shared scratch state between the helper methods, so the helpers must run
 * in the order the constructor and AddReportAlarmsSections call them.
 */
using System;
using System.Text;

using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.EtherSam.Presentation;
using Ralsanex.Protocol.TrafficAnalyzer.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Wis.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Report;

namespace Ralsanex.Protocol.EtherSam.Report
{
  /// <summary>
  /// Report section whose whole content is built once in the constructor; no member rebuilds it
  /// later.
  /// </summary>
  public class EtherSamAlarmsReportSection : AlarmsReportSection
  {
    #region Constants

    /// <summary>
    /// Three-space indent placed before each WIS alarm label.
    /// </summary>
    private const string BLANK_SPACE = "   ";
    /// <summary>
    /// Six-space indent placed before the frame loss and out-of-sequence labels, used only for
    /// EthernetBERT reports.
    /// </summary>
    private const string BLANK_SPACE_ONE = "      ";
    /// <summary>
    /// Appended after the frame loss and out-of-sequence labels in column 0 of the alarms table.
    /// </summary>
    private const string COLON_SEPRATOR = ":";

    #endregion

    #region Private members

    /// <summary>
    /// One flag per traffic stream, indexed 0 to 9. A flag is set true only when the profile
    /// reports frame transmission for that stream, and no code sets it back to false.
    /// </summary>
    private readonly bool[] m_IsServiceEnabled = new bool[10];
    private TrafficGenResultPageModel m_trafficGenResultPageModel;
    /// <summary>
    /// Local-to-remote models per service. In a dual test setup they come from instances 10 to 19;
    /// otherwise they come from instances 0 to 9.
    /// </summary>
    private readonly EtherSamServicesTestFLossOOSeqPageModel[] m_etherSamServicesTestFLossOOSeqPageModelLR;
    /// <summary>
    /// Remote-to-local models, filled only in a dual test setup. Otherwise every element stays null
    /// and is read only inside the m_IsDualTestSetup branch.
    /// </summary>
    private readonly EtherSamServicesTestFLossOOSeqPageModel[] m_etherSamServicesTestFLossOOSeqPageModelRL;
    private readonly EtherSamOverviewPageModel m_etherSamOverviewPageModel;
    /// <summary>
    /// Per-service status models, filled in both setups from instances 0 to 9; the constructor
    /// reads only their ServiceName from them.
    /// </summary>
    private readonly EtherSamServicesStatusPageModel[] m_etherSamServicesStatusPageModel;
    /// <summary>
    /// Service names captured once at construction for all ten streams, including disabled ones.
    /// </summary>
    private readonly string[] m_serviceNames = new string[10];
    /// <summary>
    /// Target section for the service currently being built. AddReportAlarmsSections assigns it
    /// before CreateAlarmsReportSection appends into it, so that call order must be kept.
    /// </summary>
    private ReportSection reportAlarmsSection;
    private readonly ProfilePageModel m_profilePageModelLR;
    /// <summary>
    /// Read once from the overview model; decides which model instances back each direction and
    /// whether the remote-to-local column gets filled.
    /// </summary>
    private bool m_IsDualTestSetup;
    private EReportFileType m_fileType;

    #region Page Models


    EthernetPortPageModel m_ethernetPortPageModel;

    #endregion
    #endregion

    #region Constructors

    public EtherSamAlarmsReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider,
                                    EReportFileType fileType)
      : base(provider, servicesProvider)
    {
      PageModelID modelIDTrafficGenResult = new PageModelID(typeof(
                                                              TrafficGenResultPageModel), 1);

      m_trafficGenResultPageModel = (TrafficGenResultPageModel)PageModelProvider.GetPageModel(modelIDTrafficGenResult);

      PageModelID modelEPortId = new PageModelID(typeof(EthernetPortPageModel), 1);
      m_ethernetPortPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(modelEPortId);

      // Create page models
      PageModelID modelOverviewId = new PageModelID(typeof(EtherSamOverviewPageModel), 1);
      m_etherSamOverviewPageModel = (EtherSamOverviewPageModel)PageModelProvider.GetPageModel(modelOverviewId);
      // Refreshed before DualTestStatusTyped is read, so the setup flag comes from the overview's
      // current data.
      m_etherSamOverviewPageModel.Update();

      m_etherSamServicesStatusPageModel = new EtherSamServicesStatusPageModel[10];
      m_IsDualTestSetup = m_etherSamOverviewPageModel.DualTestStatusTyped.Value;

      m_fileType = fileType;

      m_etherSamServicesTestFLossOOSeqPageModelLR = new EtherSamServicesTestFLossOOSeqPageModel[10];
      m_etherSamServicesTestFLossOOSeqPageModelRL = new EtherSamServicesTestFLossOOSeqPageModel[10];

      // Instance numbering differs by setup. For service index 2 in a dual test, the
      // local-to-remote model is instance 12 and the remote-to-local model is instance 2.
      if (m_IsDualTestSetup)
      {
        for (int testFlowIndex = 0; testFlowIndex < 10; testFlowIndex++)
        {
          PageModelID modelIDLR = new PageModelID(typeof(
                                                    EtherSamServicesTestFLossOOSeqPageModel), 10 + testFlowIndex);
          m_etherSamServicesTestFLossOOSeqPageModelLR[testFlowIndex] =
            (EtherSamServicesTestFLossOOSeqPageModel)PageModelProvider.GetPageModel(modelIDLR);
          m_etherSamServicesTestFLossOOSeqPageModelLR[testFlowIndex].Update();

          PageModelID modelIDRL = new PageModelID(typeof(
                                                    EtherSamServicesTestFLossOOSeqPageModel), testFlowIndex);
          m_etherSamServicesTestFLossOOSeqPageModelRL[testFlowIndex] =
            (EtherSamServicesTestFLossOOSeqPageModel)PageModelProvider.GetPageModel(modelIDRL);
          m_etherSamServicesTestFLossOOSeqPageModelRL[testFlowIndex].Update();

          // Status models use instance testFlowIndex in both setups, so service names do not
          // depend on the dual test flag.
          PageModelID modelIDAlarmSummaryStatus = new PageModelID(typeof(EtherSamServicesStatusPageModel), testFlowIndex);
          m_etherSamServicesStatusPageModel[testFlowIndex] =
           (EtherSamServicesStatusPageModel)PageModelProvider.GetPageModel(modelIDAlarmSummaryStatus);
          m_etherSamServicesStatusPageModel[testFlowIndex].Update();
        }
      }
      else
      {
        // Without a dual test, local-to-remote models take instances 0 to 9, the same instances a
        // dual test uses for remote-to-local.
        for (int testFlowIndex = 0; testFlowIndex < 10; testFlowIndex++)
        {
          PageModelID modelIDLR = new PageModelID(typeof(
                                                    EtherSamServicesTestFLossOOSeqPageModel), testFlowIndex);
          m_etherSamServicesTestFLossOOSeqPageModelLR[testFlowIndex] =
            (EtherSamServicesTestFLossOOSeqPageModel)PageModelProvider.GetPageModel(modelIDLR);
          m_etherSamServicesTestFLossOOSeqPageModelLR[testFlowIndex].Update();

          PageModelID modelIDAlarmSummaryStatus = new PageModelID(typeof(EtherSamServicesStatusPageModel), testFlowIndex);
          m_etherSamServicesStatusPageModel[testFlowIndex] =
           (EtherSamServicesStatusPageModel)PageModelProvider.GetPageModel(modelIDAlarmSummaryStatus);
          m_etherSamServicesStatusPageModel[testFlowIndex].Update();
        }
      }
     

      // Profile instance 1 supplies the per-stream frame transmission flags that decide which
      // services get a section.
      PageModelID modelIDProfileLR = new PageModelID(typeof(ProfilePageModel), 1);
      m_profilePageModelLR = (ProfilePageModel)PageModelProvider.GetPageModel(modelIDProfileLR);

      m_profilePageModelLR.Update();

      // m_table is added first, so the WIS rows later appended to it show up at the head of the
      // section, ahead of the QoS and service sections.
      AddComponent(m_table);

      //Add the WIS Alarm portion if WIS Option was enabled
      ISimplifiedTestConfiguration simplifiedTestConfigurationModel;
      // The interface type of port 1 alone decides whether WIS alarms are reported.
      simplifiedTestConfigurationModel = PageModelProvider.GetModelProvider<
                                         IProtocolInstrumentBasedScenarioModelProvider>().SimplifiedTestConfigurationModel;

      EInterfaceType configIntType = simplifiedTestConfigurationModel.GetInterfaceType(EPortId.PortId1);

      // Only the optical 10G WAN interface type adds WIS rows; any other interface type adds none.
      if (configIntType == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
      {
        //WIS Option == Enabled
        PageModelID modelWisId = new PageModelID(typeof(WisPageModel), 1);
        m_wisPageModel = (WisPageModel)PageModelProvider.GetPageModel(modelWisId);

        // If the provider returns no WIS model, the section is built without WIS rows.
        if (m_wisPageModel != null)
        {
          m_wisPageModel.Update();

          AddReportSectionWisAlarm();
        }
      }
      //Add the Service Section
      for (Int32 streamsIndex = 0; streamsIndex < 10; streamsIndex++)
      {
        // The loop index is cast to ETrafficStreamIdentifier, which ties stream 0 to 9 to service
        // index 0 to 9.
        if (m_profilePageModelLR.FrameTransmissionTyped.GetValue((ETrafficStreamIdentifier)streamsIndex))
        {
          //Service Enabled.
          m_IsServiceEnabled[streamsIndex] = true;
        }

        // Service names are read for every index, not only enabled ones, because all ten status
        // models were fetched above.
        m_serviceNames[streamsIndex] = m_etherSamServicesStatusPageModel[streamsIndex].ServiceName.Value;
      }

      //Add Qos Section
      AddQosSection();
      // Service sections are appended in stream order and skip disabled streams. If streams 0 and
      // 3 are enabled, only "Service 1" and "Service 4" sections appear.
      for (Int32 index = 0; index < 10; index++)
      {
        if (m_IsServiceEnabled[index])
        {
          AddReportAlarmsSections(index);
        }
      }
    }

    #endregion

    #region Properties

    /// <summary>
    /// Scratch string reused by AddReportAlarmsSections and CreateReportFrameLossOOSequence; each
    /// sets it just before use.
    /// </summary>
    private string title;

    private WisPageModel m_wisPageModel;

    #endregion

    #region Methods

    /// <summary>
    /// Add Service tables to AlarmsReportSection.
    /// </summary>
    /// <param name="selectedStreamNumber"></param>
    private void AddReportAlarmsSections(Int32 selectedStreamNumber)
    {
      //Create ReportSection for each Service.
      reportAlarmsSection = new ReportSection(Services);

      //Create reportTable for the service title and Service Name.
      ReportTable serviceNumberTable = new ReportTable(Services, 1, 3, false, false);

      // Localized "Service" label, followed by a one-based number. Index 4 produces the label plus
      // " 5".
      title = Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.Service");

      serviceNumberTable[0][0] = new ReportTableRowItem(title + " " + (selectedStreamNumber + 1));
      serviceNumberTable[0][0].State = EObjectState.ObjectStateEditable;
      serviceNumberTable[0].State = EObjectState.ObjectStateEditable;

      // Column 1 holds the name captured in the constructor. Column 2 of this three-column table
      // is never set.
      serviceNumberTable[0][1] = new ReportTableRowItem(m_serviceNames[selectedStreamNumber]);
      serviceNumberTable[0][1].State = EObjectState.ObjectStateEditable;
      serviceNumberTable[0].State = EObjectState.ObjectStateEditable;

      //Add table to the alarms report section
      reportAlarmsSection.AddComponent(serviceNumberTable);

      //Create alarms table for the selected Service
      CreateAlarmsReportSection(selectedStreamNumber);

      //Add the dynamically created report section to the AlarmsReportSection
      AddComponent(reportAlarmsSection);
    }

    /// <summary>
    /// Wraps the frame loss table in its own subsection and appends it to reportAlarmsSection,
    /// which must already hold the section for this service.
    /// </summary>
    private void CreateAlarmsReportSection(Int32 selectedStreamNumber)
    {
      ReportSection subSection = new ReportSection(Services);
      subSection.AddComponent(CreateReportFrameLossOOSequence(selectedStreamNumber));

      // Add sub section to main section
      reportAlarmsSection.AddComponent(subSection);
    }

    #region LossOutOfSequence

    /// <summary>
    /// Builds an outer section holding a one-row "Seconds" heading table, then a subsection with a
    /// 3x3 alarms table. In that table, row 0 holds direction headings, row 1 frame loss and row 2
    /// out of sequence. Column 0 holds labels, column 1 local-to-remote seconds and column 2
    /// remote-to-local seconds.
    /// </summary>
    private ReportComponent CreateReportFrameLossOOSequence(Int32 servicesIndex)
    {
      ReportSection mainSection = new ReportSection(Services);
      ReportSection subSection = new ReportSection(Services);

      // Create alarms table
      ReportTable alarmsTable = new ReportTable(Services, 3, 3, false, false);
      // Heading row with a blank first cell, so the localized "Seconds" label sits above the value
      // column.
      ReportTable secondsTable = new ReportTable(Services, 1, 2, false, false);

      title = Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.Seconds");

      secondsTable[0][0] = new ReportTableRowItem(" ");
      secondsTable[0][0].State = EObjectState.ObjectStateEditable;
      secondsTable[0][1] = new ReportTableRowItem(title);
      secondsTable[0][1].State = EObjectState.ObjectStateEditable;
      secondsTable[0].State = EObjectState.ObjectStateEditable;

      mainSection.AddComponent(secondsTable);

      alarmsTable = new ReportTable(Services, 3, 3, false, false);

      #region For Dual Test Setup (LR,RL)

      // Only a dual test has remote-to-local data, so only this branch writes direction headings
      // and column 2 values.
      if (m_IsDualTestSetup)
      {
        alarmsTable[0][0] = new ReportTableRowItem(".");
        alarmsTable[0][0].State = EObjectState.ObjectStateEditable;

        alarmsTable[0][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.LocaltoRemote"));
        alarmsTable[0][1].State = EObjectState.ObjectStateEditable;


        alarmsTable[0][2] = new ReportTableRowItem(Services.Globalization.GetString(LanguageEtherSam.ID, "EtherSam.RemotetoLocal"));

        // Each seconds cell takes the model's DisplayState cast directly to EObjectState.
        alarmsTable[1][2] = new ReportTableRowItem(m_etherSamServicesTestFLossOOSeqPageModelRL[servicesIndex].FrameLoss.Seconds);
        alarmsTable[1][2].State = (EObjectState)(m_etherSamServicesTestFLossOOSeqPageModelRL[servicesIndex].FrameLoss.DisplayState);

        //Refer CQ00097019 for more details
        if (m_etherSamServicesTestFLossOOSeqPageModelRL[servicesIndex].FrameLoss.DisplayState == DisplayState.Pending)
        {
          // A pending frame loss value is shown as "--" in place of its seconds. The
          // out-of-sequence cell gets no such substitution.
          alarmsTable[1][2].Text = "--";
        }

        alarmsTable[1].State = EObjectState.ObjectStateEditable;

        alarmsTable[2][2] = new ReportTableRowItem(m_etherSamServicesTestFLossOOSeqPageModelRL[servicesIndex].OutOfSequence.Seconds);
        alarmsTable[2][2].State = (EObjectState)(m_etherSamServicesTestFLossOOSeqPageModelRL[servicesIndex].OutOfSequence.DisplayState);

        alarmsTable[2].State = EObjectState.ObjectStateEditable;
      }
      else
      {
        // In the single-direction case, the heading cells in row 0 are only marked not applicable.
        // Column 2 and the remote-to-local rows are left without items.
        alarmsTable[0][0].State = EObjectState.ObjectStateUnapplicable;
        alarmsTable[0][1].State = EObjectState.ObjectStateUnapplicable;
      }

      #endregion

      //Label Name's for Out of Sequence are different between 
      //EtherBERT and EtherSAM Report
      if (m_fileType == EReportFileType.EthernetBERT)
      {
        // EthernetBERT reports indent the label with six spaces and add a colon. The else branch
        // below writes the same cells with no indent.
        alarmsTable[1][0] = new ReportTableRowItem((BLANK_SPACE_ONE) +
                                                   m_etherSamServicesTestFLossOOSeqPageModelLR[servicesIndex].FrameLoss.Label + COLON_SEPRATOR);

        // Local-to-remote values always fill column 1, whatever the setup.
        alarmsTable[1][1] = new ReportTableRowItem(m_etherSamServicesTestFLossOOSeqPageModelLR[servicesIndex].FrameLoss.Seconds);
        alarmsTable[1][1].State = (EObjectState)(m_etherSamServicesTestFLossOOSeqPageModelLR[servicesIndex].FrameLoss.DisplayState);

        //Refer CQ00097019 for more details
        if (m_etherSamServicesTestFLossOOSeqPageModelLR[servicesIndex].FrameLoss.DisplayState == DisplayState.Pending)
        {
          // Same pending rule as the remote-to-local column: frame loss shows "--" while pending.
          alarmsTable[1][1].Text = "--";
        }

        alarmsTable[1].State = EObjectState.ObjectStateEditable;

        alarmsTable[2][0] = new ReportTableRowItem((BLANK_SPACE_ONE) +
                                                   m_etherSamServicesTestFLossOOSeqPageModelLR[servicesIndex].OutOfSequence.Label + COLON_SEPRATOR);

        alarmsTable[2][1] = new ReportTableRowItem(m_etherSamServicesTestFLossOOSeqPageModelLR[servicesIndex].OutOfSequence.Seconds);
        alarmsTable[2][1].State = (EObjectState)(m_etherSamServicesTestFLossOOSeqPageModelLR[servicesIndex].OutOfSequence.DisplayState);

        alarmsTable[2].State = EObjectState.ObjectStateEditable;

      }
      else
      {
        // Non-EthernetBERT reports use the label without indent, followed by a colon.
        alarmsTable[1][0] = new ReportTableRowItem(m_etherSamServicesTestFLossOOSeqPageModelLR[servicesIndex].FrameLoss.Label + COLON_SEPRATOR);

        alarmsTable[1][1] = new ReportTableRowItem(m_etherSamServicesTestFLossOOSeqPageModelLR[servicesIndex].FrameLoss.Seconds);
        alarmsTable[1][1].State = (EObjectState)(m_etherSamServicesTestFLossOOSeqPageModelLR[servicesIndex].FrameLoss.DisplayState);

        //Refer CQ00097019 for more details
        if (m_etherSamServicesTestFLossOOSeqPageModelLR[servicesIndex].FrameLoss.DisplayState == DisplayState.Pending)
        {
          alarmsTable[1][1].Text = "--";
        }

        alarmsTable[1].State = EObjectState.ObjectStateEditable;

        alarmsTable[2][0] = new ReportTableRowItem(m_etherSamServicesTestFLossOOSeqPageModelLR[servicesIndex].OutOfSequence.Label + COLON_SEPRATOR);

        alarmsTable[2][1] = new ReportTableRowItem(m_etherSamServicesTestFLossOOSeqPageModelLR[servicesIndex].OutOfSequence.Seconds);
        alarmsTable[2][1].State = (EObjectState)(m_etherSamServicesTestFLossOOSeqPageModelLR[servicesIndex].OutOfSequence.DisplayState);

        alarmsTable[2].State = EObjectState.ObjectStateEditable;
      }

      // Add sub report section
      subSection.AddComponent(alarmsTable);

      // The subsection holding the alarms table follows the Seconds heading table in the outer
      // section.
      mainSection.AddComponent(subSection);

      return mainSection;
    }

    #endregion

    /// <summary>
    /// Add Wis Section to AlarmReportSection
    /// </summary>
    protected virtual void AddReportSectionWisAlarm()
    {
      // WIS heading row with two columns, of which only column 0 is set. The rows below are
      // appended to the same inherited m_table.
      ReportTableRow wisHeaderAlarmTableRow = new ReportTableRow(2, Services);
      wisHeaderAlarmTableRow[0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.WISMenu"));
      wisHeaderAlarmTableRow.State = EObjectState.ObjectStateEditable;
      m_table.AddComponent(wisHeaderAlarmTableRow);

      ReportTableRow wisSefAlarmTableRow = new ReportTableRow(2, Services);
      // Each WIS alarm row pairs an indented label ending in " =" with that alarm's seconds value,
      // and is marked pending regardless of the value.
      wisSefAlarmTableRow[0] = new ReportTableRowItem(BLANK_SPACE + m_wisPageModel.Sef.Label + " =");
      wisSefAlarmTableRow[1] = new ReportTableRowItem(m_wisPageModel.Sef.Seconds);
      wisSefAlarmTableRow.State = EObjectState.ObjectStatePending;

      m_table.AddComponent(wisSefAlarmTableRow);

      ReportTableRow wisLofAlarmTableRow = new ReportTableRow(2, Services);

      wisLofAlarmTableRow[0] = new ReportTableRowItem(BLANK_SPACE + m_wisPageModel.Lof.Label + " =");
      wisLofAlarmTableRow[1] = new ReportTableRowItem(m_wisPageModel.Lof.Seconds);
      wisLofAlarmTableRow.State = EObjectState.ObjectStatePending;

      m_table.AddComponent(wisLofAlarmTableRow);

      ReportTableRow wisAlsLAlarmTableRow = new ReportTableRow(2, Services);

      wisAlsLAlarmTableRow[0] = new ReportTableRowItem(BLANK_SPACE + m_wisPageModel.AisL.Label + " =");
      wisAlsLAlarmTableRow[1] = new ReportTableRowItem(m_wisPageModel.AisL.Seconds);
      wisAlsLAlarmTableRow.State = EObjectState.ObjectStatePending;

      m_table.AddComponent(wisAlsLAlarmTableRow);

      ReportTableRow wisRdiLAlarmTableRow = new ReportTableRow(2, Services);

      wisRdiLAlarmTableRow[0] = new ReportTableRowItem(BLANK_SPACE + m_wisPageModel.RdiL.Label + " =");
      wisRdiLAlarmTableRow[1] = new ReportTableRowItem(m_wisPageModel.RdiL.Seconds);
      wisRdiLAlarmTableRow.State = EObjectState.ObjectStatePending;

      m_table.AddComponent(wisRdiLAlarmTableRow);

      ReportTableRow wisAisPAlarmTableRow = new ReportTableRow(2, Services);

      wisAisPAlarmTableRow[0] = new ReportTableRowItem(BLANK_SPACE + m_wisPageModel.AisP.Label + " =");
      wisAisPAlarmTableRow[1] = new ReportTableRowItem(m_wisPageModel.AisP.Seconds);
      wisAisPAlarmTableRow.State = EObjectState.ObjectStatePending;

      m_table.AddComponent(wisAisPAlarmTableRow);

      ReportTableRow wisRdiPAlarmTableRow = new ReportTableRow(2, Services);

      wisRdiPAlarmTableRow[0] = new ReportTableRowItem(BLANK_SPACE + m_wisPageModel.RdiP.Label + " =");
      wisRdiPAlarmTableRow[1] = new ReportTableRowItem(m_wisPageModel.RdiP.Seconds);
      wisRdiPAlarmTableRow.State = EObjectState.ObjectStatePending;

      m_table.AddComponent(wisRdiPAlarmTableRow);

      ReportTableRow wisLcdPAlarmTableRow = new ReportTableRow(2, Services);

      wisLcdPAlarmTableRow[0] = new ReportTableRowItem(BLANK_SPACE + m_wisPageModel.LcdP.Label + " =");
      wisLcdPAlarmTableRow[1] = new ReportTableRowItem(m_wisPageModel.LcdP.Seconds);
      wisLcdPAlarmTableRow.State = EObjectState.ObjectStatePending;

      m_table.AddComponent(wisLcdPAlarmTableRow);

      ReportTableRow wisLopPAlarmTableRow = new ReportTableRow(2, Services);

      wisLopPAlarmTableRow[0] = new ReportTableRowItem(BLANK_SPACE + m_wisPageModel.LopP.Label + " =");
      wisLopPAlarmTableRow[1] = new ReportTableRowItem(m_wisPageModel.LopP.Seconds);
      wisLopPAlarmTableRow.State = EObjectState.ObjectStatePending;

      m_table.AddComponent(wisLopPAlarmTableRow);

      // PLM and UNEQ rows default to not applicable. They switch to pending only when PLM/UNEQ
      // monitoring status is true on the WIS model.
      EObjectState plmPlmUneqObjStatus = EObjectState.ObjectStateUnapplicable;

      if (m_wisPageModel.PlmUneqMonitoringStatus.Value == true)
      {
        //PLM and UNEQ Alarms are enabled
        plmPlmUneqObjStatus = EObjectState.ObjectStatePending;
      }

      ReportTableRow wisPlmPAlarmTableRow = new ReportTableRow(2, Services);

      wisPlmPAlarmTableRow[0] = new ReportTableRowItem(BLANK_SPACE + m_wisPageModel.PlmP.Label + " =");
      wisPlmPAlarmTableRow[1] = new ReportTableRowItem(m_wisPageModel.PlmP.Seconds);
      // Shares the state computed above with the UNEQ row, so the two always match.
      wisPlmPAlarmTableRow.State = plmPlmUneqObjStatus;

      m_table.AddComponent(wisPlmPAlarmTableRow);

      ReportTableRow wisUneqPAlarmTableRow = new ReportTableRow(2, Services);

      wisUneqPAlarmTableRow[0] = new ReportTableRowItem(BLANK_SPACE + m_wisPageModel.UneqP.Label + " =");
      wisUneqPAlarmTableRow[1] = new ReportTableRowItem(m_wisPageModel.UneqP.Seconds);
      wisUneqPAlarmTableRow.State = plmPlmUneqObjStatus;

      m_table.AddComponent(wisUneqPAlarmTableRow);

      ReportTableRow wisErdiPAlarmTableRow = new ReportTableRow(2, Services);

      wisErdiPAlarmTableRow[0] = new ReportTableRowItem(BLANK_SPACE + m_wisPageModel.ErdiP.Label + " =");
      wisErdiPAlarmTableRow[1] = new ReportTableRowItem(m_wisPageModel.ErdiP.Seconds);
      // ERDI and link rows go back to a fixed pending state, independent of PLM/UNEQ monitoring.
      wisErdiPAlarmTableRow.State = EObjectState.ObjectStatePending;

      m_table.AddComponent(wisErdiPAlarmTableRow);

      ReportTableRow wisLinkAlarmTableRow = new ReportTableRow(2, Services);

      wisLinkAlarmTableRow[0] = new ReportTableRowItem(BLANK_SPACE + m_wisPageModel.LinkWis.Label + " =");
      wisLinkAlarmTableRow[1] = new ReportTableRowItem(m_wisPageModel.LinkWis.Seconds);
      wisLinkAlarmTableRow.State = EObjectState.ObjectStatePending;

      m_table.AddComponent(wisLinkAlarmTableRow);
    }

    /// <summary>
    /// Add Qos Section to AlarmReportSection
    /// </summary>
    protected virtual void AddQosSection()
    {
      // A one-row, two-column table carrying only the localized QoS heading in its first cell; no
      // QoS values are written here.
      ReportSection mainSection = new ReportSection(Services);
      ReportTable qosTable = new ReportTable(Services, 1, 2, false, false);

      qosTable[0][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageStream.ID, "Stream.Qos"));
      qosTable[0][0].State = EObjectState.ObjectStateEditable;
      mainSection.AddComponent(qosTable);

      // Added after m_table and before any service section, because the constructor calls this
      // ahead of the service loop.
      AddComponent(mainSection);
    }

    #endregion
  }
}
