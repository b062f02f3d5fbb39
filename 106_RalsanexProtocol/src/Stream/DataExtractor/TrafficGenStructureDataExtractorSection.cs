/*
 * Fills the network part of a traffic generator test summary. It refreshes the stream page model,
 * then writes the IP version node. If IPv6 is selected, it writes the link-local address node and
 * writes or removes the global address node; otherwise it writes the IPv4 source address node.
 * Finally it writes or removes the source UDP port status node, based on the stream model's
 * display state. Each value goes through GetValidValueFromMDF before SetTestSummaryNode, and nodes
 * that do not apply are removed instead of being written empty.
 */
#region

using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.InterfaceSetup.DataExtractor;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;

#endregion

namespace Ralsanex.Protocol.Stream.DataExtractor
{
    public class TrafficGenStructureDataExtractorSection : StructureDataExtractorSection
    {
        #region Private Members

        /// <summary>
        /// Scratch holder for the latest validated node value; it is reassigned before every
        /// SetTestSummaryNode call that reads it.
        /// </summary>
        private string m_nodeValue = string.Empty;

        #endregion

        #region Constructors

        public TrafficGenStructureDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
        }

        #endregion

        #region Protected Methods

        protected override void AddSectionNetwork()
        {
            // The page model is looked up by its type together with instance number 1.
            var trafficStreamPageModelID = new PageModelID(typeof (TrafficStreamPageModel), 1);
            var trafficStreamPageModel = (TrafficStreamPageModel) PageModelProvider.GetPageModel(trafficStreamPageModelID);

            // Refreshed before its SourceUdpPort display state is read at the end of this method.
            trafficStreamPageModel.Update();

            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("ipVersion", PortPageModel.IPVersion.SelectedValue);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("ipVersion", m_nodeValue, true);

            // Compares the combo box's selected index with the IPv6 enum value, so the list order
            // must match EIpVersion.
            if (PortPageModel.IPVersion.SelectedIndex == (int) Ralsanex.Protocol.Instrument.Interop.EIpVersion.IpVersionV6)
            {
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("linkLocalIPv6Address", PortPageModel.IPv6LinkLocalAddress.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("linkLocalIPv6Address", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(PortPageModel.IPv6LinkLocalAddress.DisplayState));

                // With InterfaceIDStatusTyped false, the global address node is removed instead of
                // being written.
                if (!PortPageModel.InterfaceIDStatusTyped.Value)
                {
                    TestSummaryHelper.GetInstance().RemoveNode("globalIPv6Address");
                }
                else
                {
                    m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("globalIPv6Address", PortPageModel.IPv6GlobalAddress.Value);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("globalIPv6Address", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(PortPageModel.IPv6GlobalAddress.DisplayState));
                }
            }
            else
            {
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("srcIPAddress", PortPageModel.IpAddress.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("srcIPAddress", m_nodeValue, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(PortPageModel.IpAddress.DisplayState));
            }

            // Only a source UDP port that is neither Unapplicable nor ReadOnly is reported, as the
            // localized Enabled text; every other state removes the node.
            if (trafficStreamPageModel.SourceUdpPort.DisplayState != DisplayState.Unapplicable && trafficStreamPageModel.SourceUdpPort.DisplayState != DisplayState.ReadOnly)
            {
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF("srcUDPPortStatus", GetString(LanguageDesign.ID, "Design.Presentation.Enabled"));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("srcUDPPortStatus", m_nodeValue, true);
            }
            else
            {
                TestSummaryHelper.GetInstance().RemoveNode("srcUDPPortStatus");
            }
        }

        #endregion
    }
}
