/*
 * Builds the Ethernet interface-setup report as one fixed-size table inside a nested
 * ReportSection. The constructor reads the port page model, and also the WIS page model when the
 * interface type is 10G WAN. It sizes the table from the interface type, the test type and the
 * stacked-VLAN selection, then calls the virtual Add methods in a fixed order. Those methods share
 * m_reportTable and the row cursor m_currentRowNumber, so rows come out in this order: port, clock
 * mode, MAC, network, VLAN and WIS. Rows left past the cursor are marked editable before the table
 * is attached.
 */
using System;
using System.Text;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Wis.Presentation;
using Microsoft.Win32;
using Ralsanex.Protocol.Services.UI.Controls;
using LanguageVlan = Ralsanex.Protocol.Design.Presentation.LanguageVlan;

namespace Ralsanex.Protocol.InterfaceSetup.Report
{
/// <summary>
/// Every Add method is virtual, but overrides share one cursor and a table whose row count is fixed
/// before any of them runs, so they must stay within those rows.
/// </summary>
public class StructureReportSection : Ralsanex.Protocol.Design.Report.ReportSection
{
#region Fields

private const string COLON_SEPERATOR = ":";
/// <summary>
/// Shown in the port row while auto-negotiation is still running; the cell holding it is given the
/// unapplicable state.
/// </summary>
private const string PENDING_STATE = "--";
/// <summary>
/// Compared with the constructor's testType by exact string equality. The two-argument constructor
/// passes an empty string, so it takes the default sizing.
/// </summary>
private const string TRAFFIC_GEN = "TrafficGen";
protected readonly EthernetPortPageModel m_portPageModel;
/// <summary>
/// Stays null unless the interface type is 10G WAN and the provider returns a WIS model. Whether it
/// is null decides both the table size and whether WIS rows are written.
/// </summary>
protected readonly WisPageModel m_wisPageModel;
/// <summary>
/// The row count is fixed at construction, and every Add method indexes rows directly through
/// m_currentRowNumber.
/// </summary>
private readonly ReportTable m_reportTable;

/// <summary>
/// Index of the last row written. It starts at 0, and the port row uses index 0 without advancing
/// it; every later Add method increments it before writing.
/// </summary>
private int m_currentRowNumber;

#endregion

#region Constructor

/// <summary>
/// Interface Setup of Ethernet
/// </summary>
/// <param name="provider"></param>
/// <param name="servicesProvider"></param>
public StructureReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
    : this(provider, servicesProvider, string.Empty)
{
}

/// <summary>
/// Interface Setup of Ethernet with Test Type being Traffic Generator
/// </summary>
/// <param name="provider"></param>
/// <param name="servicesProvider"></param>
/// <param name="testType"></param>
public StructureReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider, string testType)
    : base(provider, servicesProvider)
{
    // The interface type of port 1 drives the WIS lookup, the table sizing and whether a
    // clock-mode row is written.
    var simplifiedTestConfigurationModel = ((IProtocolModelProviderProvider)PageModelProvider).GetModelProvider<Ethernet.Framework.IProtocolInstrumentBasedScenarioModelProvider>().SimplifiedTestConfigurationModel;
    EInterfaceType interfaceType = simplifiedTestConfigurationModel.GetInterfaceType(EPortId.PortId1);
    Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.Interface");

    // Instance 1 of the Ethernet port page model is refreshed with Update before any Add method
    // reads its values.
    PageModelID id = new PageModelID(typeof(EthernetPortPageModel), 1);
    m_portPageModel = (EthernetPortPageModel)(PageModelProvider.GetPageModel(id));
    m_portPageModel.Update();

    // If page model is null and 100G Ethernet selected, create page model
    if (interfaceType == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN && m_wisPageModel == null)
    {
        PageModelID wisPageModelID = new PageModelID(typeof(WisPageModel), 1);
        // The provider may return null here; the null check below keeps m_wisPageModel null in
        // that case, so the WIS rows are skipped.
        m_wisPageModel = (WisPageModel)PageModelProvider.GetPageModel(wisPageModelID);
        if (m_wisPageModel != null)
        {
            m_wisPageModel.Update();
        }
    }

    // This inner section holds only the table, and it becomes this section's component at the end
    // of the constructor.
    ReportSection reportSection = new ReportSection(Services);

    if (m_wisPageModel != null)
    {
        // Each count is the number of rows the Add methods write plus spare rows. For WIS without
        // stacked VLAN: port is row 0, clock mode 1, MAC 2, network 3–5, VLAN 6–8 and WIS 9–11,
        // leaving 12 and 13 of 14 spare. Stacked VLAN adds three VLAN rows, giving 17.
        m_reportTable = m_portPageModel.StackedVlan.SelectedIndex >= 1 ?
            new ReportTable(Services, 17, 6, false, false) :
            new ReportTable(Services, 14, 6, false, false);
    }
    else if (testType == TRAFFIC_GEN)
    {
        // The traffic-generator test type uses its own, smaller fixed row counts.
        if (m_portPageModel.StackedVlan.SelectedIndex >= 1)
        {
            m_reportTable = interfaceType == EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN ?
                new ReportTable(Services, 10, 6, false, false) :
                new ReportTable(Services, 10, 6, false, false);
        }
        else
        {
            m_reportTable = interfaceType == EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN ?
                new ReportTable(Services, 6, 6, false, false) :
                new ReportTable(Services, 5, 6, false, false);
        }
    }
    else
    {
        // Default sizing. For example, 10G LAN without stacked VLAN fills rows 0 to 8 of 10. Types
        // without a clock-mode row fill rows 0 to 7 of 9. Stacked VLAN adds three rows to each.
        if (m_portPageModel.StackedVlan.SelectedIndex >= 1)
        {
            m_reportTable = interfaceType == EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN ?
                new ReportTable(Services, 13, 6, false, false) :
                new ReportTable(Services, 12, 6, false, false);
        }
        else
        {
            m_reportTable = interfaceType == EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN ?
                new ReportTable(Services, 10, 6, false, false) :
                new ReportTable(Services, 9, 6, false, false);
        }
    }

    // The order matters. Each method continues from the cursor the previous one left, and later
    // rows shift up whenever an earlier method writes fewer rows.
    AddReportSectionPort();
    AddReportSectionClockMode(interfaceType);
    AddReportSectionDataLink();
    AddReportSectionNetwork(ref m_reportTable, ref m_currentRowNumber);
    AddReportSectionVlan();
    // WIS rows come last and are added only when a WIS model was found.
    if (m_wisPageModel != null)
    {
        AddReportSectionWis();
    }

    // Marks every row after the last one written as editable. For example, with stacked VLAN
    // selected but VLAN disabled, the table is sized for six VLAN rows but only three are written,
    // so the other three are handled here.
    for (int i = m_currentRowNumber + 1; i < m_reportTable.NumberOfRows; i++)
    {
        m_reportTable[i].State = EObjectState.ObjectStateEditable;
    }

    // The table is added to the inner section only after all rows are filled.
    reportSection.AddComponent(m_reportTable);

    AddComponent(reportSection);
}
#endregion
#region Protected Member Fuctions

/// <summary>
/// Writes row 0 without moving the cursor. When speed is editable and at index 3, column 1 shows
/// the negotiation outcome. With any other editable speed, columns 1 to 4 get port id, type, speed
/// and duplex, and the method returns early.
/// </summary>
protected virtual void AddReportSectionPort()
{
    m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Ethernet.Title.Port") + COLON_SEPERATOR);
    //AUTO NEGOTIATION HEADER
    if (!((m_portPageModel.Speed.DisplayState == DisplayState.ReadOnly) || (m_portPageModel.Speed.DisplayState == DisplayState.Unsupported)))
    {
        // Only index 3 of the speed list leads to the negotiation-status lookup. The index is
        // compared directly, so the position of that entry in the list matters.
        if (m_portPageModel.Speed.SelectedIndex == 3)
        {
            if (!((m_portPageModel.NegotiationStatus.DisplayState == DisplayState.ReadOnly) || (m_portPageModel.NegotiationStatus.DisplayState == DisplayState.Unsupported)))
            {
                // States other than Negotiating and Completed leave column 1 unset.
                switch (m_portPageModel.NegotiationStatus.Value)
                {

                    case EAutoNegotiationState.AutoNegotiationStateNegotiating:
                        m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(PENDING_STATE);
                        m_reportTable[m_currentRowNumber][1].State = EObjectState.ObjectStateUnapplicable;
                        break;
                    case EAutoNegotiationState.AutoNegotiationStateCompleted:
                        // The negotiated speed is passed by its enum name to the string loader for
                        // display text, and the cell takes that status's own display state.
                        m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(m_portPageModel.StringLoader.GetSpeedItem(m_portPageModel.AutoSpeedStatus.Value.ToString()));
                        m_reportTable[m_currentRowNumber][1].State = (EObjectState)(m_portPageModel.AutoSpeedStatus.DisplayState);
                        break;
                }
            }
        }
        else
        {
            m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(m_portPageModel.PortId.SelectedValue);
            m_reportTable[m_currentRowNumber][1].State = (EObjectState)(m_portPageModel.PortId.DisplayState);
            m_reportTable[m_currentRowNumber][2] = new ReportTableRowItem(m_portPageModel.Port1Type.SelectedValue);
            m_reportTable[m_currentRowNumber][2].State = (EObjectState)(m_portPageModel.Port1Type.DisplayState);
            m_reportTable[m_currentRowNumber][3] = new ReportTableRowItem(m_portPageModel.Speed.SelectedValue);
            m_reportTable[m_currentRowNumber][3].State = (EObjectState)(m_portPageModel.Speed.DisplayState);
            m_reportTable[m_currentRowNumber][4] = new ReportTableRowItem(m_portPageModel.Duplex.SelectedValue);
            m_reportTable[m_currentRowNumber][4].State = (EObjectState)(m_portPageModel.Duplex.DisplayState);
            m_reportTable[m_currentRowNumber].State = m_reportTable[m_currentRowNumber][0].State;
            // Returning here skips the duplex block, since duplex is already in column 4.
            return;
        }
    }

    // Reached only when speed is read-only or unsupported, or when it is at index 3.
    if (!((m_portPageModel.Duplex.DisplayState == DisplayState.ReadOnly) || (m_portPageModel.Duplex.DisplayState == DisplayState.Unsupported)))
    {
        // Index 2 of the duplex list plays the same role as speed index 3: the negotiation status
        // decides column 2, showing '--' while negotiating and the negotiated duplex once
        // completed.
        if (m_portPageModel.Duplex.SelectedIndex == 2)
        {
            if (!((m_portPageModel.NegotiationStatus.DisplayState == DisplayState.ReadOnly) || (m_portPageModel.NegotiationStatus.DisplayState == DisplayState.Unsupported)))
            {
                if (m_portPageModel.NegotiationStatus.Value == EAutoNegotiationState.AutoNegotiationStateNegotiating)
                {
                    m_reportTable[m_currentRowNumber][2] = new ReportTableRowItem(PENDING_STATE);
                    m_reportTable[m_currentRowNumber][2].State = EObjectState.ObjectStateUnapplicable;
                }
                else if (m_portPageModel.NegotiationStatus.Value == EAutoNegotiationState.AutoNegotiationStateCompleted)
                {
                    m_reportTable[m_currentRowNumber][2] = new ReportTableRowItem(m_portPageModel.StringLoader.GetDuplexItem(m_portPageModel.AutoDuplexStatus.Value.ToString()));
                    m_reportTable[m_currentRowNumber][2].State = (EObjectState)(m_portPageModel.AutoDuplexStatus.DisplayState);
                }
            }
        }
        else
        {
            // A fixed duplex writes port id, type and duplex into columns 1 to 3, so column 1 here
            // replaces any negotiated speed written above.
            m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(m_portPageModel.PortId.SelectedValue);
            m_reportTable[m_currentRowNumber][1].State = (EObjectState)(m_portPageModel.PortId.DisplayState);
            m_reportTable[m_currentRowNumber][2] = new ReportTableRowItem(m_portPageModel.Port1Type.SelectedValue);
            m_reportTable[m_currentRowNumber][2].State = (EObjectState)(m_portPageModel.Port1Type.DisplayState);
            m_reportTable[m_currentRowNumber][3] = new ReportTableRowItem(m_portPageModel.Duplex.SelectedValue);
            m_reportTable[m_currentRowNumber][3].State = (EObjectState)(m_portPageModel.Duplex.DisplayState);
        }
    }
    // The row takes the state of its label cell, which this method never sets explicitly.
    m_reportTable[m_currentRowNumber].State = m_reportTable[m_currentRowNumber][0].State;
}

/// <summary>
/// Adds a clock-mode row only for the 10G WAN and 10G LAN types. For other types the cursor does
/// not move, and every later row sits one index lower.
/// </summary>
protected virtual void AddReportSectionClockMode(EInterfaceType simplifiedTestConfigurationEInterfaceType)
{
    if (simplifiedTestConfigurationEInterfaceType == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN || simplifiedTestConfigurationEInterfaceType == EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN)
    {
        m_currentRowNumber++;
        m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.ClockMode") + COLON_SEPERATOR);
        m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(m_portPageModel.ClockMode.SelectedValue);
        // The row state is copied from the value cell, which was created just above with no state
        // assigned.
        m_reportTable[m_currentRowNumber].State = m_reportTable[m_currentRowNumber][1].State;
    }
}

/// <summary>
/// Adds one row: the localized source-MAC label and the MAC value, with the row taking the MAC
/// field's display state.
/// </summary>
protected virtual void AddReportSectionDataLink()
{
    m_currentRowNumber++;
    m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(m_portPageModel.StringLoader.SourceMacAddress + COLON_SEPERATOR);
    m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(m_portPageModel.MacAddress.Value);
    m_reportTable[m_currentRowNumber].State = (EObjectState)(m_portPageModel.MacAddress.DisplayState);

}

/// <summary>
/// Always writes exactly three rows, so the table size need not depend on IP version. Index 1 gives
/// IP version, then link-local and global IPv6 addresses. Any other index gives IP version, the
/// IPv4 address and one blank row.
/// </summary>
protected virtual void AddReportSectionNetwork(ref ReportTable reportTable, ref int currentRowNumber)
{
    m_currentRowNumber++;
    m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.IpVersion") + COLON_SEPERATOR);
    m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(m_portPageModel.IPVersion.SelectedValue);
    m_reportTable[m_currentRowNumber].State = (EObjectState)(m_portPageModel.IPVersion.DisplayState);
    if (m_portPageModel.IPVersion.SelectedIndex == 1)
    {
        m_currentRowNumber++;
        m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Link-LocalIPv6Address") + COLON_SEPERATOR);
        // Only the label cell is made unapplicable; the value cell keeps the model field's display
        // state.
        m_reportTable[m_currentRowNumber][0].State = EObjectState.ObjectStateUnapplicable;
        m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(m_portPageModel.IPv6LinkLocalAddress.Value);
        m_reportTable[m_currentRowNumber][1].State = (EObjectState)(m_portPageModel.IPv6LinkLocalAddress.DisplayState);

        m_currentRowNumber++;
        m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.GlobalIPv6Address") + COLON_SEPERATOR);
        m_reportTable[m_currentRowNumber][0].State = EObjectState.ObjectStateUnapplicable;
        m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(m_portPageModel.IPv6GlobalAddress.Value);
        m_reportTable[m_currentRowNumber][1].State = (EObjectState)(m_portPageModel.IPv6GlobalAddress.DisplayState);
    }
    else
    {
        m_currentRowNumber++;
        m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.IpAddress") + COLON_SEPERATOR);
        m_reportTable[m_currentRowNumber][0].State = EObjectState.ObjectStateUnapplicable;
        m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(m_portPageModel.IpAddress.Value);
        m_reportTable[m_currentRowNumber][1].State = (EObjectState)(m_portPageModel.IpAddress.DisplayState);

        m_currentRowNumber++;
        // This blank editable row keeps the IPv4 branch the same length as the IPv6 branch.
        m_reportTable[m_currentRowNumber].State = EObjectState.ObjectStateEditable;
    }
}

/// <summary>
/// this function is to create VLAN report template
/// </summary>
protected virtual void AddReportSectionVlan()
{
    // Writes a VLAN 1 header row, then ID and priority rows: three rows in total. When VLAN is
    // disabled both show the localized None text. When it is enabled they show model values, and
    // stacked VLAN adds three more rows for VLAN 2.
    m_currentRowNumber++;
    m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.VLAN1"));
    m_reportTable[m_currentRowNumber].State = EObjectState.ObjectStateEditable;
    if (m_portPageModel.VlanStatusTyped.Value == false) // disable case
    {
        m_currentRowNumber++;
        m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.VLANID"));
        m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageVlan.ID, "Vlan.StackedVlan.None"));
        m_reportTable[m_currentRowNumber].State = EObjectState.ObjectStateEditable;

        m_currentRowNumber++;
        m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Priority"));
        m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(Services.Globalization.GetString(LanguageVlan.ID, "Vlan.StackedVlan.None"));
        m_reportTable[m_currentRowNumber].State = EObjectState.ObjectStateEditable;
    }
    else
    {
        // The header row gets a single space as its value when VLAN is enabled.
        m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(" ");
        m_reportTable[m_currentRowNumber].State = EObjectState.ObjectStateEditable;

        m_currentRowNumber++;
        m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.VLANID"));
        m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(m_portPageModel.Vlan1Id.Value);
        m_reportTable[m_currentRowNumber].State = (EObjectState)(m_portPageModel.Vlan1Id.DisplayState);

        m_currentRowNumber++;
        m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Priority"));
        m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(m_portPageModel.Vlan1Priority.SelectedValue);
        m_reportTable[m_currentRowNumber].State = (EObjectState)(m_portPageModel.Vlan1Priority.DisplayState);

        // Reached only with VLAN enabled. The constructor sizes the table from the stacked index
        // alone, so a disabled VLAN leaves these three rows spare.
        if (m_portPageModel.StackedVlan.SelectedIndex >= 1)   // double vlan
        {
            m_currentRowNumber++;
            m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.VLAN2"));
            m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(" ");
            m_reportTable[m_currentRowNumber].State = EObjectState.ObjectStateEditable;

            m_currentRowNumber++;
            m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.VLANID"));
            m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(m_portPageModel.Vlan2Id.Value);
            m_reportTable[m_currentRowNumber].State = (EObjectState)(m_portPageModel.Vlan2Id.DisplayState);

            m_currentRowNumber++;
            m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(Services.Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Priority"));
            m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(m_portPageModel.Vlan2Priority.SelectedValue);
            m_reportTable[m_currentRowNumber].State = (EObjectState)(m_portPageModel.Vlan2Priority.DisplayState);
        }
    }
}

protected virtual void AddReportSectionWis()
{
    // Check to see if the font has change to RalsanexT50
    RegistryKey regKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Notepad", true);
    if (regKey != null)
    {
        if (Convert.ToString(regKey.GetValue("lfFaceName")) != "RalsanexT50")
        {
            regKey.SetValue("lfFaceName", "RalsanexT50");
        }
    }

    // Writes three WIS rows: J0 trace, J1 trace and C2 path signal label. Each packs its label and
    // value into column 0, separated by five spaces, and leaves column 1 empty.
    m_currentRowNumber++;
    // 1.11 J0 Trace conversion to report
    string strLeftCOlumn = "J0 Trace:";
    // The trace is stored encoded. It is decoded to display text, then trimmed of leading and
    // trailing whitespace.
    string strContent = ConvertTraceValueToText(m_wisPageModel.J0Trace.Value).Trim();
    var strCompleteRow = string.Format("{0}     {1}", strLeftCOlumn, strContent);
    m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(strCompleteRow);
    m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(string.Empty);
    m_reportTable[m_currentRowNumber].State = (EObjectState)(m_wisPageModel.J0Trace.DisplayState);

    m_currentRowNumber++;
    // 1.12 J1 Trace
    strLeftCOlumn = "J1 Trace:";
    // Same decoding and layout as J0, applied to the J1 trace with its own display state.
    strContent = ConvertTraceValueToText(m_wisPageModel.J1Trace.Value).Trim();
    strCompleteRow = string.Format("{0}     {1}", strLeftCOlumn, strContent);
    m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(strCompleteRow);
    m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(string.Empty);
    m_reportTable[m_currentRowNumber].State = (EObjectState)(m_wisPageModel.J1Trace.DisplayState);


    m_currentRowNumber++;
    // 1.13 C2 Path Signal        
    strLeftCOlumn = Services.Globalization.GetString(LanguageWis.ID, "Wis.PathSignalLabelC2") + COLON_SEPERATOR;
    // C2 uses a localized label and the list's selected value directly, with no decoding.
    strContent = m_wisPageModel.PathSignalLabel.SelectedValue;
    strCompleteRow = string.Format("{0}     {1}", strLeftCOlumn, strContent);
    m_reportTable[m_currentRowNumber][0] = new ReportTableRowItem(strCompleteRow);
    m_reportTable[m_currentRowNumber][1] = new ReportTableRowItem(string.Empty);
    m_reportTable[m_currentRowNumber].State = (EObjectState)(m_wisPageModel.PathSignalLabel.DisplayState);
}

/// <summary>
/// Turns a stored trace into display text in three steps: Base64 to bytes, bytes to an ASCII
/// string, then through T50CharacterConverter. Convert.FromBase64String throws FormatException on
/// malformed input and ArgumentNullException on null. Both propagate through AddReportSectionWis
/// into the constructor.
/// </summary>
private string ConvertTraceValueToText(string traceValue)
{
    var baseString = Convert.FromBase64String(traceValue);
    // Encoding.ASCII replaces any byte above 127 with '?' before the converter sees the string.
    var equip = T50CharacterConverter.GetDisplayStringFromActual(Encoding.ASCII.GetString(baseString));
    return equip;
}

#endregion
}
}
