/*
 * Fills the port part of a throughput test's summary from the Ethernet port page model when the
 * section is built. The constructor fetches page model instance 1 from the provider and calls
 * Update on it. Only then does it run AddDataExtractorSectionTestConfiguration, which writes port
 * id, speed and duplex through the TestSummaryHelper singleton. Each value is passed through
 * GetValidValueFromMDF and then written twice with SetTestSummaryNode, first with one true flag
 * and then with two. Speed and duplex are skipped while their display state is Unapplicable or
 * Unsupported, and their auto selections depend on the negotiation status.
 */
using System;
using System.Windows.Forms;

using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.TestCaseHandler.DataExtractor;
using Ralsanex.Protocol.Port.Presentation;

namespace Ralsanex.Protocol.ThroughMode.DataExtractor
{
    public class ThroughmodeTestConfigurationDataExtractorSection : TestMetaDataExtractorSection
    {
        /// <summary>
        /// Set by a cast in the constructor, so a page model of any other type throws
        /// InvalidCastException there.
        /// </summary>
        private readonly EthernetPortPageModel m_portPageModel;

        /// <summary>
        /// Used for temporary storage of the values returned by method GetValidValueFromMDF.
        /// </summary>
        private string m_nodeValue = string.Empty;

        public ThroughmodeTestConfigurationDataExtractorSection(IPageModelProvider provider,
                                                    ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
             m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EthernetPortPageModel), 1));
             m_portPageModel.Update();
             // Runs last, after Update, because every node value written below is read from the
             // page model.
             AddDataExtractorSectionTestConfiguration();
        }

        /// <summary>
        /// When a value cannot be shown, its nodes are removed or left alone rather than filled.
        /// For an auto selection, a negotiation status other than negotiating or completed writes
        /// and removes nothing for that setting.
        /// </summary>
        protected void AddDataExtractorSectionTestConfiguration()
        {
            

            // Port Type and Port
            TestSummaryHelper.GetInstance().CloneGroup("portId", true, true);

            // The first port node gets the selected type of port 1, after CloneGroup has been
            // called for portId.
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portId", m_portPageModel.Port1Type.SelectedValue);
            
            TestSummaryHelper.GetInstance().SetTestSummaryNode("portId", m_nodeValue, true);

            // The two-flag write takes the item at index 1 of PortId's list, not its selection, so
            // that list needs at least two items.
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portId", m_portPageModel.PortId.Items[1]);

            TestSummaryHelper.GetInstance().SetTestSummaryNode("portId", m_nodeValue, true,true);

            // Speed
            if (m_portPageModel.Speed.DisplayState != DisplayState.Unapplicable && m_portPageModel.Speed.DisplayState != DisplayState.Unsupported)
            {
                // Index 3 is the selection whose actual speed comes from negotiation. Any other
                // index is written as selected in the else branch.
                if (m_portPageModel.Speed.SelectedIndex == 3)
                {
                    if (m_portPageModel.NegotiationStatus.DisplayState != DisplayState.Unapplicable && m_portPageModel.NegotiationStatus.DisplayState != DisplayState.Unsupported)
                    {
                        // While negotiation is still running no speed is known, so both portSpeed
                        // nodes, the plain one and the one removed with the true flag, are
                        // removed.
                        if (m_portPageModel.NegotiationStatus.Value == Instrument.Interop.EAutoNegotiationState.AutoNegotiationStateNegotiating)
                        {
                            TestSummaryHelper.GetInstance().RemoveNode("portSpeed");
                            TestSummaryHelper.GetInstance().RemoveNode("portSpeed", true);
                        }
                        else if (m_portPageModel.NegotiationStatus.Value == Instrument.Interop.EAutoNegotiationState.AutoNegotiationStateCompleted)
                        {
                            // Once negotiation has completed, AutoSpeedStatus supplies the speed,
                            // and its ToString text is what GetValidValueFromMDF receives. The
                            // same lookup is repeated for the second write.
                            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portSpeed", m_portPageModel.AutoSpeedStatus.Value.ToString());

                            TestSummaryHelper.GetInstance().SetTestSummaryNode("portSpeed", m_nodeValue, true);

                            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portSpeed", m_portPageModel.AutoSpeedStatus.Value.ToString());

                            TestSummaryHelper.GetInstance().SetTestSummaryNode("portSpeed", m_nodeValue, true,true);
                        }
                    }
                }
                else
                {
                    // A fixed speed selection is written to both nodes as its SelectedValue text.
                    m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portSpeed", m_portPageModel.Speed.SelectedValue);

                    TestSummaryHelper.GetInstance().SetTestSummaryNode("portSpeed", m_nodeValue, true);

                    m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portSpeed", m_portPageModel.Speed.SelectedValue);

                    TestSummaryHelper.GetInstance().SetTestSummaryNode("portSpeed", m_nodeValue,true,true);
                }
            }

            // Duplex
            if (m_portPageModel.Duplex.DisplayState != DisplayState.Unapplicable && m_portPageModel.Duplex.DisplayState != DisplayState.Unsupported)
            {
                // Duplex follows the same pattern as speed, but here index 2 is the negotiated
                // choice.
                if (m_portPageModel.Duplex.SelectedIndex == 2)
                {
                    if (m_portPageModel.NegotiationStatus.DisplayState != DisplayState.Unapplicable && m_portPageModel.NegotiationStatus.DisplayState != DisplayState.Unsupported)
                    {
                        if (m_portPageModel.NegotiationStatus.Value == Instrument.Interop.EAutoNegotiationState.AutoNegotiationStateNegotiating)
                        {
                            TestSummaryHelper.GetInstance().RemoveNode("duplex");
                            TestSummaryHelper.GetInstance().RemoveNode("duplex",true);
                        }
                        else if (m_portPageModel.NegotiationStatus.Value == Instrument.Interop.EAutoNegotiationState.AutoNegotiationStateCompleted)
                        {
                            // The negotiated duplex text goes through StringLoader.GetDuplexItem
                            // before the lookup, unlike speed, which passes its raw ToString text.
                            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("duplex", m_portPageModel.StringLoader.GetDuplexItem(m_portPageModel.AutoDuplexStatus.Value.ToString()));

                            TestSummaryHelper.GetInstance().SetTestSummaryNode("duplex", m_nodeValue, true);

                            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("duplex", m_portPageModel.StringLoader.GetDuplexItem(m_portPageModel.AutoDuplexStatus.Value.ToString()));

                            TestSummaryHelper.GetInstance().SetTestSummaryNode("duplex", m_nodeValue , true,true);
                        }
                    }
                }
                else
                {
                    // A fixed duplex selection is written to both nodes as its SelectedValue text.
                    m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("duplex", m_portPageModel.Duplex.SelectedValue);

                    TestSummaryHelper.GetInstance().SetTestSummaryNode("duplex", m_nodeValue, true);

                    m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("duplex", m_portPageModel.Duplex.SelectedValue);

                    TestSummaryHelper.GetInstance().SetTestSummaryNode("duplex", m_nodeValue, true,true);

                }
            }



        }

    }

}
