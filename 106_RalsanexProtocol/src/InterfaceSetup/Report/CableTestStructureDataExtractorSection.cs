/*
 * Writes the port section of the test summary from the first Ethernet port page model. It records
 * three nodes: port id, port speed and duplex. For speed and duplex, auto selections take their
 * value from the negotiation status. Fixed selections take the selected value along with its
 * display state.
 */
using Ralsanex.Protocol.Instrument.Interop;
namespace Ralsanex.Protocol.InterfaceSetup.Report
{
    using Port.Presentation;
    using Design.DataExtractor;
    using Design.Presentation;

    public class CableTestStructureDataExtractorSection : DataExtractorSection
    {
        /// <summary>
        /// The page model is fetched and updated once in the constructor, and AddStructureSection
        /// reads from it.
        /// </summary>
        protected readonly EthernetPortPageModel m_portPageModel;

        /// <summary>
        /// Reused scratch value holding each node's text just before it is written.
        /// </summary>
        private string m_nodeType = string.Empty;

        /// <summary>
        /// Constructs an object of type CableTestStructureDataExtractorSection.
        /// </summary>
        /// <param name="provider">An object of type IPageModelProvider.</param>
        /// <param name="servicesProvider">An object of type ICommonServicesProvider.</param>
        public CableTestStructureDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            // Requests the first instance of the Ethernet port page model.
            var pageID = new PageModelID(typeof(EthernetPortPageModel), 1);

            this.m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(pageID);
            // The update runs before AddStructureSection so the section reads current values.
            this.m_portPageModel.Update();

            AddStructureSection();
        }

        public void AddStructureSection()
        {
            // The selected port type is passed through the MDF lookup before it is stored. The
            // node also records the port type's display state.
            this.m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portId", m_portPageModel.Port1Type.SelectedValue);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("portId", this.m_nodeType, true, (EObjectState)(m_portPageModel.Port1Type.DisplayState));

            // For this speed index the summary depends on negotiation. If negotiation is
            // completed, an empty value is looked up. If it has not started, the auto speed status
            // is used. In any other negotiation state no portSpeed node is written.
            if (this.m_portPageModel.Speed.SelectedIndex == 3)
            {
                if (this.m_portPageModel.NegotiationStatus.Value.Equals(EAutoNegotiationState.AutoNegotiationStateCompleted))
                {
                    this.m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portSpeed", "");
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("portSpeed", this.m_nodeType, true);
                }
                else if (m_portPageModel.NegotiationStatus.Value.Equals(EAutoNegotiationState.AutoNegotiationStateNotStarted))
                {
                    this.m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portSpeed", this.m_portPageModel.AutoSpeedStatus.Value.ToString());
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("portSpeed", this.m_nodeType, true, (EObjectState)(this.m_portPageModel.AutoSpeedStatus.DisplayState));
                }
            }
            else
            {
                this.m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portSpeed", this.m_portPageModel.Speed.SelectedValue);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("portSpeed", this.m_nodeType, true, (EObjectState)(m_portPageModel.Speed.DisplayState));
            }

            // Follows the same negotiation rule as speed. In the not-started case, the auto duplex
            // status is mapped through the string loader before the MDF lookup, and no display
            // state is passed.
            if (this.m_portPageModel.Duplex.SelectedIndex == 2) // 2 is for 'Auto'
            {
                if (this.m_portPageModel.NegotiationStatus.Value.Equals(EAutoNegotiationState.AutoNegotiationStateCompleted))
                {
                    this.m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("duplex", "");
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("duplex", this.m_nodeType, true);
                }
                else if (m_portPageModel.NegotiationStatus.Value.Equals(EAutoNegotiationState.AutoNegotiationStateNotStarted))
                {
                    this.m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("duplex", this.m_portPageModel.StringLoader.GetDuplexItem(this.m_portPageModel.AutoDuplexStatus.Value.ToString()));
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("duplex", this.m_nodeType, true);
                }
            }
            else
            {
                // For any other index, the selected duplex value and its display state are written
                // directly.
                this.m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("duplex", this.m_portPageModel.Duplex.SelectedValue);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("duplex", this.m_nodeType, true, (EObjectState)(m_portPageModel.Duplex.DisplayState));
            }
        }
    }
}
