/*
 * Builds the Ethernet error rows of a test summary report from the MAC, PCS, Ethernet port and,
 * for 10G WAN ports, WIS page models. The constructor fetches and refreshes the models, then calls
 * the two row writers in a fixed order: port error rows first, WIS rows second. Every row goes
 * through the TestSummaryHelper singleton as a type label, localized or literal, passed through
 * GetValidValueFromMDF, followed by a count formatted by GetValidNumericValue. The Port1Type
 * selection chooses which counters are eligible, and each counter's DisplayState decides whether
 * its row is written.
 */
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Protocol.Pcs.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Wis.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.DataExtractor
{
    /// <summary>
    /// Adds the error rows of the test summary report. Each row pairs a localized error type with
    /// its count, and a row is added only when its counter is neither unknown nor disabled. Rows
    /// for the WIS error counters follow when the port is 10G WAN (WIS).
    /// </summary>
    public class EthernetErrorsDataExtractorSection : DataExtractorSection
    {
        /// <summary>
        /// The four page models are all the instance with index 1. They are set once in the
        /// constructor and only read afterwards; m_wisPageModel is the only one that can stay null.
        /// </summary>
        private readonly MacPageModel m_macPageModel;
        private readonly PcsPageModel m_pcsPageModel;
        private readonly EthernetPortPageModel m_ethernetPortPageModel;
        private readonly WisPageModel m_wisPageModel;
        /// <summary>
        /// All work happens here, so creating the section writes its rows at once. The MAC and PCS
        /// models must be fetched and updated before AddErrorDataExtractorSection runs, because
        /// that method reads their counts and display states.
        /// </summary>
        public EthernetErrorsDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            // Each model is looked up by type plus the instance number 1 and then cast. The result
            // is used without a null check, so the MAC, PCS and Ethernet port models must exist.
            PageModelID macPageModelID = new PageModelID(typeof(MacPageModel), 1);
            m_macPageModel = (MacPageModel)PageModelProvider.GetPageModel(macPageModelID);
            PageModelID pcsPageModelID = new PageModelID(typeof(PcsPageModel), 1);
            m_pcsPageModel = (PcsPageModel)PageModelProvider.GetPageModel(pcsPageModelID);
            PageModelID ethernetPortPageModelID = new PageModelID(typeof(EthernetPortPageModel), 1);
            m_ethernetPortPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(ethernetPortPageModelID);
            // Only MAC and PCS are refreshed here, and the Ethernet port model is read as it
            // stands. Without these calls the report would show counts and display states from the
            // last update.
            m_macPageModel.Update();
            m_pcsPageModel.Update();
            // Port rows are written before any WIS rows, so in the summary the portErrorType group
            // is filled and closed before the wisErrorType group is touched.
            AddErrorDataExtractorSection();
            // The WIS section is only built for a 10G WAN (WIS) port. For other port types m_wisPageModel
            // is never assigned and stays null.
            if (m_ethernetPortPageModel.Port1Type.SelectedIndex == (int)EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
            {
                PageModelID wisPageModelID = new PageModelID(typeof(WisPageModel), 1);
                m_wisPageModel = (WisPageModel)PageModelProvider.GetPageModel(wisPageModelID);
                // If the provider returns no WIS model, both the update and the WIS rows are
                // skipped. The port error rows are already written at that point.
                if (m_wisPageModel != null)
                {
                    m_wisPageModel.Update();
                    AddReportSectionWisError();
                }
            }

        }
        /// <summary>
        /// Writes one "portErrorType"/"portErrorCount" pair for each enabled counter. Which
        /// counters apply depends on the Port1Type selection: 10G LAN and 10G WAN ports get FCS, jabber,
        /// runt, undersize and block errors only.
        /// </summary>
        protected void AddErrorDataExtractorSection()
        {
            string value;
            // The symbol state is read on every call, but it only matters when the port is neither
            // 10G LAN nor 10G WAN. For example, on a 10G LAN port the first two tests already
            // fail, so the state is never compared.
            EObjectState displayState = (EObjectState)(m_pcsPageModel.Symbol.DisplayState);
            // The symbol row is skipped for 10G LAN and 10G WAN ports, and also when the PCS symbol
            // counter is unknown or disabled.
            if (m_ethernetPortPageModel.Port1Type.SelectedIndex != (int)EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN
                && m_ethernetPortPageModel.Port1Type.SelectedIndex != (int)EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN
                && displayState != EObjectState.ObjectStateEditable
                && displayState != EObjectState.ObjectStateUnapplicable)
            {
                // Every row follows the same three-step order with the same key: clone the
                // portErrorType group, write the label, then write the count into portErrorCount.
                // The label comes from the PCS StringLoader, and the count is the PCS Symbol
                // counter.
                TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);
                value = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", m_pcsPageModel.StringLoader.Symbol);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", value, false, true);
                if (m_ethernetPortPageModel.Port1Type.SelectedIndex != (int)EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN
                    && m_ethernetPortPageModel.Port1Type.SelectedIndex != (int)EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
                {
                    value = GetValidNumericValue(m_pcsPageModel.Symbol.Count);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", value, false, true);
                }
            }

            // FCS has no port-type test, so it is eligible on every port type, including 10G LAN
            // and 10G WAN.
            EObjectState mFCSDisplayState = (EObjectState)(m_macPageModel.FCS.DisplayState);
            if (mFCSDisplayState != EObjectState.ObjectStateEditable
                && mFCSDisplayState != EObjectState.ObjectStateUnapplicable)
            {
                TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);
                value = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", m_macPageModel.StringLoader.FCS);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", value, false, true);
                value = GetValidNumericValue(m_macPageModel.FCS.Count);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", value, false, true);
            }

            // Alignment errors are omitted for 10G LAN and 10G WAN ports.
            if (m_ethernetPortPageModel.Port1Type.SelectedIndex != (int)EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN
                && m_ethernetPortPageModel.Port1Type.SelectedIndex != (int)EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
            {
                // The alignment state is read only inside the port-type test. On a 10G port the
                // Alignment object is never queried.
                EObjectState mAlignmmentDisplayState = (EObjectState)(m_macPageModel.Alignment.DisplayState);
                if (mAlignmmentDisplayState != EObjectState.ObjectStateEditable
                    && mAlignmmentDisplayState != EObjectState.ObjectStateUnapplicable)
                {
                    TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);
                    value = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", m_macPageModel.StringLoader.Alignment);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", value, false, true);
                    value = GetValidNumericValue(m_macPageModel.Alignment.Count);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", value, false, true);
                }
            }


            // Unlike its neighbours, the jabber label comes from the language table through
            // GetString with a resource key, not from the MAC StringLoader. Jabber is eligible on
            // every port type.
            EObjectState mJabberDisplayState = (EObjectState)(m_macPageModel.Jabber.DisplayState);
            if (mJabberDisplayState != EObjectState.ObjectStateEditable
                && mJabberDisplayState != EObjectState.ObjectStateUnapplicable)
            {
                TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);
                value = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", GetString(LanguageAlarmsAndErrors_Ethernet.ID, "AlarmsAndErrors.Ethernet.JabberGiant"));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", value, false, true);
                value = GetValidNumericValue(m_macPageModel.Jabber.Count);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", value, false, true);
            }

            // Runt and undersize have no port-type test and are eligible on every port.
            EObjectState mRuntDisplayState = (EObjectState)(m_macPageModel.Runt.DisplayState);
            if (mRuntDisplayState != EObjectState.ObjectStateEditable
                && mRuntDisplayState != EObjectState.ObjectStateUnapplicable)
            {
                TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);
                value = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", m_macPageModel.StringLoader.Runt);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", value, false, true);
                value = GetValidNumericValue(m_macPageModel.Runt.Count);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", value, false, true);
            }

            EObjectState mUndersizeDisplayState = (EObjectState)(m_macPageModel.Undersize.DisplayState);
            if (mUndersizeDisplayState != EObjectState.ObjectStateEditable
                && mUndersizeDisplayState != EObjectState.ObjectStateUnapplicable)
            {
                TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);
                value = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", m_macPageModel.StringLoader.Undersize);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", value, false, true);
                value = GetValidNumericValue(m_macPageModel.Undersize.Count);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", value, false, true);
            }

            if (m_ethernetPortPageModel.Port1Type.SelectedIndex != (int)EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN
                && m_ethernetPortPageModel.Port1Type.SelectedIndex != (int)EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
            {
                // All three collision counters share this one port-type test. On a 10G LAN or WAN
                // port none of their states is read.
                EObjectState mCollisionDisplayState = (EObjectState)(m_macPageModel.Collision.DisplayState);
                if (mCollisionDisplayState != EObjectState.ObjectStateEditable
                    && mCollisionDisplayState != EObjectState.ObjectStateUnapplicable)
                {
                    TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);
                    value = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", m_macPageModel.StringLoader.Collision);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", value, false, true);
                    value = GetValidNumericValue(m_macPageModel.Collision.Count);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", value, false, true);
                }

                EObjectState mLateCollisionDisplayState = (EObjectState)(m_macPageModel.LateCollision.DisplayState);
                if (mLateCollisionDisplayState != EObjectState.ObjectStateEditable
                    && mLateCollisionDisplayState != EObjectState.ObjectStateUnapplicable)
                {
                    TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);
                    // The label here is the fixed text "Late Collision", not a StringLoader or
                    // GetString value. It still goes through GetValidValueFromMDF like every other
                    // label.
                    value = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", "Late Collision");
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", value, false, true);
                    value = GetValidNumericValue(m_macPageModel.LateCollision.Count);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", value, false, true);
                }

                EObjectState mExcessiveCollisionDisplayState = (EObjectState)(m_macPageModel.ExcessiveCollision.DisplayState);
                if (mExcessiveCollisionDisplayState != EObjectState.ObjectStateEditable
                    && mExcessiveCollisionDisplayState != EObjectState.ObjectStateUnapplicable)
                {
                    TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);
                    // "Excessive Collision" is likewise passed as fixed text.
                    value = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", "Excessive Collision");
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", value, false, true);
                    value = GetValidNumericValue(m_macPageModel.ExcessiveCollision.Count);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", value, false, true);
                }
            }
            // This is the exact complement of the port tests at lines 76 and 125. Block errors are
            // listed only for 10G LAN or 10G WAN, while alignment and collision rows are listed only for
            // other port types.
            if (m_ethernetPortPageModel.Port1Type.SelectedIndex == (int)EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN
                    || m_ethernetPortPageModel.Port1Type.SelectedIndex == (int)EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
            {
                // Block errors come from the PCS model, not the MAC model. Counting eligible rows,
                // a 10G LAN or WAN port can get at most five rows: FCS, jabber, runt, undersize
                // and block error. Any other port type can get at most nine: symbol, FCS,
                // alignment, jabber, runt, undersize, collision, late collision and excessive
                // collision.
                EObjectState mBlockErrorDisplayState = (EObjectState)(m_pcsPageModel.BlockError.DisplayState);
                if (mBlockErrorDisplayState != EObjectState.ObjectStateEditable
                    && mBlockErrorDisplayState != EObjectState.ObjectStateUnapplicable)
                {
                    TestSummaryHelper.GetInstance().CloneGroup("portErrorType", false, true);
                    value = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portErrorType", m_pcsPageModel.StringLoader.BlockError);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorType", value, false, true);
                    value = GetValidNumericValue(m_pcsPageModel.BlockError.Count);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("portErrorCount", value, false, true);
                }

            }
            // This runs once after all candidate rows, whether none, some or all of them were
            // added. It is the only call in the class that removes a group, and it targets
            // portErrorType only.
            TestSummaryHelper.GetInstance().RemoveGroup("portErrorType");
        }


        /// <summary>
        /// Writes five fixed WIS rows (B1, B2, B3, REI-L, REI-P). No display state is checked here,
        /// so all five rows are added whenever the port is 10G WAN (WIS). m_wisPageModel must be non-null
        /// before this is called.
        /// </summary>
        protected void AddReportSectionWisError()
        {
            // The method checks the WAN port type again, so calling it for any other port type
            // writes nothing. Inside the branch m_wisPageModel is dereferenced without a check.
            string value;
            if (m_ethernetPortPageModel.Port1Type.SelectedIndex == (int)EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
            {
                // The first WIS row uses a different pattern from the port rows: no CloneGroup
                // comes before it, and SetTestSummaryNode is called with a single true flag. Each
                // of the four later rows clones wisErrorType first and uses the false, true flags.
                value = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("wisErrorType", GetString(LanguageWis.ID, "Wis.Errors.WisErrorTypeB1"));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("wisErrorType", value, true);
                // The B1 count, like every WIS count, is formatted by GetValidNumericValue, the
                // same way as the port counts.
                value = GetValidNumericValue(m_wisPageModel.B1.Count);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("wisErrorCount", value, true);

                // Cloning starts from the second row, so five labels produce four CloneGroup calls
                // on wisErrorType.
                TestSummaryHelper.GetInstance().CloneGroup("wisErrorType", false, true);
                value = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("wisErrorType", GetString(LanguageWis.ID, "Wis.Errors.WisErrorTypeB2"));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("wisErrorType", value, false, true);
                value = GetValidNumericValue(m_wisPageModel.B2.Count);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("wisErrorCount", value, false, true);

                TestSummaryHelper.GetInstance().CloneGroup("wisErrorType", false, true);
                value = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("wisErrorType", GetString(LanguageWis.ID, "Wis.Errors.WisErrorTypeB3"));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("wisErrorType", value, false, true);
                value = GetValidNumericValue(m_wisPageModel.B3.Count);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("wisErrorCount", value, false, true);

                TestSummaryHelper.GetInstance().CloneGroup("wisErrorType", false, true);
                // The REI-L and REI-P labels are looked up by resource key in the WIS language
                // table, like B1 to B3.
                value = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("wisErrorType", GetString(LanguageWis.ID, "Wis.Errors.WisErrorTypeReiL"));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("wisErrorType", value, false, true);
                value = GetValidNumericValue(m_wisPageModel.ReiL.Count);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("wisErrorCount", value, false, true);

                // The last row is REI-P. Unlike the port section, no RemoveGroup call for
                // wisErrorType follows the final row.
                TestSummaryHelper.GetInstance().CloneGroup("wisErrorType", false, true);
                value = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("wisErrorType", GetString(LanguageWis.ID, "Wis.Errors.WisErrorTypeReiP"));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("wisErrorType", value, false, true);
                value = GetValidNumericValue(m_wisPageModel.ReiP.Count);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("wisErrorCount", value, false, true);
            }
        }
    }
}
