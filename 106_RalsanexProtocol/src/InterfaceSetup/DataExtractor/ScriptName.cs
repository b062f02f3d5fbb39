/*
 * Builds the interface-setup part of a test summary by reading the Ethernet port page model, and
 * for one port type a WIS page model, then writing selected values into the shared
 * TestSummaryHelper instance. The constructor does all of the work. It fetches and refreshes the
 * models, then calls the section methods in a fixed order: port, clock mode, data link, network,
 * VLAN, and WIS only when a WIS model was obtained. Each value is passed through
 * GetValidValueFromMDF under a node name and stored with SetTestSummaryNode under that same name.
 * BertStructureDataExtractor replaces only the network section, and uses a traffic stream page
 * model to decide which address nodes are kept or removed.
 */
using System;
using System.IO;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.InterfaceSetup.DataExtractor
{
    /// <summary>
    /// StructureDataExtractorSection
    /// </summary>
    public class StructureDataExtractorSection
        : Ralsanex.Protocol.Design.DataExtractor.DataExtractorSection
    {
        /// <summary>
        /// Gets or sets the port page model.
        /// </summary>
        /// <value>
        /// The port page model.
        /// </value>
        protected Ralsanex.Protocol.Port.Presentation.EthernetPortPageModel PortPageModel
        {
            // Assigned only in the constructor. Subclasses can read it but cannot replace it.
            private set;
            get;
        }

        /// <summary>
        /// wis page model
        /// </summary>
        protected internal Ralsanex.Protocol.Wis.Presentation.WisPageModel WisPageModel
        {
            // Stays null unless the constructor finds a WIS model. Its nullness alone decides
            // whether the WIS section is written.
            private set;
            get;
        }

        /// <summary>
        /// m_Node value 
        /// </summary>
        private string m_nodeValue = string.Empty;

        /// <summary>
        /// Constructor to create a new instance of the structure data extractor section.
        /// </summary>
        /// <param name="provider">The page model provider.</param>
        /// <param name="servicesProvider">The services provider.</param>
        public StructureDataExtractorSection(Ralsanex.Protocol.Design.Presentation.IPageModelProvider provider, Ralsanex.Protocol.Design.Presentation.ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {
            //new page models
            Ralsanex.Protocol.Design.Presentation.PageModelID portId = new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Port.Presentation.EthernetPortPageModel), 1);
            // The provider must return the port page model here. There is no null check, unlike
            // the WIS lookup, and every section method dereferences PortPageModel. The cast
            // through object throws InvalidCastException if the provider returns some other type.
            PortPageModel = (Ralsanex.Protocol.Port.Presentation.EthernetPortPageModel)(object)PageModelProvider.GetPageModel(portId);
            // Refreshed once here. The section methods below read from it without calling Update
            // again.
            PortPageModel.Update();

            // A WIS model is looked up only when the port type's selected index is 4. For any
            // other index WisPageModel stays null and no WIS node is written.
            if (PortPageModel.Port1Type.SelectedIndex == 4
                && WisPageModel == null)
            {
                Ralsanex.Protocol.Design.Presentation.PageModelID wisId = new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Wis.Presentation.WisPageModel), 1);
                WisPageModel = (Ralsanex.Protocol.Wis.Presentation.WisPageModel)(object)PageModelProvider.GetPageModel(wisId);
                // The provider may return no WIS model. In that case it is not updated and the WIS
                // section below is skipped.
                if (WisPageModel != null)
                {
                    WisPageModel.Update();
                }
            }

            // AddSectionNetwork is virtual and runs from this base constructor. An override such
            // as the BERT one therefore executes before the derived constructor body, so it must
            // not depend on anything that body sets up.
            AddReportSectionPort();
            AddReportSectionClockMode();
            AddReportSectionDataLink();
            AddSectionNetwork();
            AddReportSectionVlan();

            if (WisPageModel != null)
            {
                AddReportSectionWis();
            }
        }

        #region Common-used

        /// <summary>
        /// add the section of Port
        /// </summary>
        protected void AddReportSectionPort()
        {
            // For CES, MEF or CBRC configuration
            if (PortPageModel.Speed.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unapplicable &&
                PortPageModel.Speed.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported)
            {
                // Taken when the speed control is shown. Four nodes are written: interfaceType,
                // portId, portSpeed and duplex. Only interfaceType uses the overload without the
                // boolean argument.
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("interfaceType", PortPageModel.Port1Type.SelectedValue);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("interfaceType", m_nodeValue);

                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portId", PortPageModel.PortId.SelectedValue);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("portId", m_nodeValue, true);

                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portSpeed", PortPageModel.Speed.SelectedValue);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("portSpeed", m_nodeValue, true);

                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("duplex", PortPageModel.Duplex.SelectedValue);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("duplex", m_nodeValue, true);

            }
            else
            {
                // Speed is hidden, so portSpeed is never written here. Example: duplex is shown
                // with selected index 0, so interfaceType, portId and duplex are written. With
                // duplex index 2, this section writes nothing, not even interfaceType.
                if (PortPageModel.Duplex.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unapplicable &&
                    PortPageModel.Duplex.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported &&
                    PortPageModel.Duplex.SelectedIndex != 2)
                {
                    m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("interfaceType", PortPageModel.Port1Type.SelectedValue);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("interfaceType", m_nodeValue);

                    m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("portId", PortPageModel.PortId.SelectedValue);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("portId", m_nodeValue, true);

                    m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("duplex", PortPageModel.Duplex.SelectedValue);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("duplex", m_nodeValue, true);
                }
            }
        }

        /// <summary>
        /// add the section of ClockMode
        /// </summary>
        protected void AddReportSectionClockMode()
        {
            // For OTN and PTR configuration
            if (PortPageModel.Port1Type.SelectedIndex == 4 ||
                PortPageModel.Port1Type.SelectedIndex == 3)
            {
                // Written only for port type indexes 3 and 4. Index 4 also triggers the WIS lookup
                // in the constructor, so that configuration gets both the clock mode and the WIS
                // node.
                string val = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("clockMode", PortPageModel.ClockMode.SelectedValue);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("clockMode", val, true);
            }            
        }

        /// <summary>
        /// add the section of DataLink
        /// </summary>
        protected void AddReportSectionDataLink()
        {
            // The MAC address is read from the control's free-form Value, not from a selection,
            // and is written unconditionally.
            string val = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("srcMacAddress", PortPageModel.MacAddress.Value);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("srcMacAddress", val, true);
        }

        /// <summary>
        /// add the section of network
        /// </summary>
        protected virtual void AddSectionNetwork()
        {
            // ipVersion is always written. Selected index 1 adds the two IPv6 address nodes. Any
            // other index writes only the IPv4 srcIPAddress node.
            string val = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("ipVersion", PortPageModel.IPVersion.SelectedValue);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("ipVersion", val, true);

            if (PortPageModel.IPVersion.SelectedIndex == 1)
            {
                val = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("linkLocalIPv6Address", PortPageModel.IPv6LinkLocalAddress.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("linkLocalIPv6Address", val, true);

                val = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("globalIPv6Address", PortPageModel.IPv6GlobalAddress.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("globalIPv6Address", val, true);
            }
            else
            {
                val = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("srcIPAddress", PortPageModel.IpAddress.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("srcIPAddress", val, true);
            }
        }

        /// <summary>
        /// add the section of Vlan
        /// </summary>
        protected void AddReportSectionVlan()
        {
            // With VLAN disabled, numberStackedVLAN gets the localized "None" text and the whole
            // vlanID group is removed, so no tag ID or priority nodes remain.
            if (!PortPageModel.VlanStatusTyped.Value)
            {//no vlan

                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("numberStackedVLAN", GetString(Ralsanex.Protocol.Design.Presentation.LanguageVlan.ID, "Vlan.StackedVlan.None"));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("numberStackedVLAN", m_nodeValue, true);
                TestSummaryHelper.GetInstance().RemoveGroup("vlanID");               
            }
            else
            {
                // VLAN enabled: the stack depth and the first tag's ID and priority are written
                // into the existing vlanID group.
                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("numberStackedVLAN", PortPageModel.StackedVlan.SelectedValue);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("numberStackedVLAN", m_nodeValue, true);

                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("vlanID", PortPageModel.Vlan1Id.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("vlanID", m_nodeValue, true);

                m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("vlanPriority", PortPageModel.Vlan1Priority.SelectedValue);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("vlanPriority", m_nodeValue, true);

                // Example: StackedVlan index 0 gives one tag. Index 1 or higher clones the vlanID
                // group and writes Vlan2's values with the extra true argument. Only the Vlan1 and
                // Vlan2 values are written, whatever the index.
                if (PortPageModel.StackedVlan.SelectedIndex >= 1)
                {
                    TestSummaryHelper.GetInstance().CloneGroup("vlanID", true, true);

                    m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("vlanID", PortPageModel.Vlan2Id.Value);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("vlanID", m_nodeValue, true, true);

                    m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("vlanPriority", PortPageModel.Vlan2Priority.SelectedValue);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("vlanPriority", m_nodeValue, true, true);
                }
            }
        }

        /// <summary>
        /// add the section of WIS
        /// </summary>
        protected void AddReportSectionWis()
        {
            // Reached only when the constructor obtained a WIS model. Writes the path signal label
            // as the pslblC2 node.
            m_nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("pslblC2", WisPageModel.PathSignalLabel.SelectedValue);
            TestSummaryHelper.GetInstance().SetTestSummaryNode("pslblC2", m_nodeValue, true);
        }
        #endregion

        #region Private member functions

        /// <summary>
        /// Converts the Trace value from the encoded Base64 string to readable text
        /// </summary>
        /// <param name="traceValue">value to be converted</param>
        /// <returns>converted trace value</returns>
        private string ConvertTraceValueToText(string traceValue)
        {
            // Throws FormatException if traceValue is not valid Base64. The decoded bytes are read
            // as ASCII text and then mapped through T50CharacterConverter to a display string.
            byte[] val = System.Convert.FromBase64String(traceValue);

            string displayValue = Ralsanex.Protocol.Design.Presentation.T50CharacterConverter.GetDisplayStringFromActual(System.Text.Encoding.ASCII.GetString(val));
            return displayValue;
        }

        #endregion
    }

    /// <summary>
    /// BERT StructureDataExtractorSection
    /// </summary>
    public class BertStructureDataExtractor : StructureDataExtractorSection
    {
        /// <summary>
        /// Constructor to create a new instance of the structure data extractor section.
        /// </summary>
        /// <param name="provider">The page model provider.</param>
        /// <param name="servicesProvider">The services provider.</param>
        public BertStructureDataExtractor(Ralsanex.Protocol.Design.Presentation.IPageModelProvider provider, Ralsanex.Protocol.Design.Presentation.ICommonServicesProvider servicesProvider)
            : base(provider, servicesProvider)
        {

        }

        /// <summary>
        /// add the section of network
        /// </summary>
        protected override void AddSectionNetwork()
        {
            //new page models
            Ralsanex.Protocol.Design.Presentation.PageModelID streamID = new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(Ralsanex.Protocol.Stream.Presentation.TrafficStreamPageModel), 1);
            // Looked up and updated each time this override runs, and not null-checked. The stream
            // model decides below whether each address node is written or removed.
            Ralsanex.Protocol.Stream.Presentation.TrafficStreamPageModel streamPageModel = (Ralsanex.Protocol.Stream.Presentation.TrafficStreamPageModel)(object)PageModelProvider.GetPageModel(streamID);
            streamPageModel.Update();

            string val = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("ipVersion", PortPageModel.IPVersion.SelectedValue);
            // Unlike the base version, each write here also passes the control's DisplayState,
            // cast by its numeric value to the interop EObjectState enum.
            TestSummaryHelper.GetInstance().SetTestSummaryNode("ipVersion", val, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(PortPageModel.IPVersion.DisplayState));

            if (PortPageModel.IPVersion.SelectedIndex == 1)
            {
                // Link-local is kept only when the stream's IPv6 layer status text equals the
                // localized EthernetVI string. Otherwise the node is removed. The test compares
                // localized text, not an enum value.
                if (streamPageModel.IpV6LayerStatus.Value == GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetVI"))
                {
                    val = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("linkLocalIPv6Address", PortPageModel.IPv6LinkLocalAddress.Value);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("linkLocalIPv6Address", val, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(PortPageModel.IPv6LinkLocalAddress.DisplayState));
                }
                else
                {
                    TestSummaryHelper.GetInstance().RemoveNode("linkLocalIPv6Address");
                }
                // When the interface ID status is off, globalIPv6Address is written from an empty
                // string through the MDF lookup, without a display state. Otherwise the same
                // EthernetVI text test decides between writing the value and removing the node.
                if (!PortPageModel.InterfaceIDStatusTyped.Value)
                {
                    val = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("globalIPv6Address", "");
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("globalIPv6Address", val, true);
                }
                else if (streamPageModel.IpV6LayerStatus.Value == GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetVI"))
                {
                    val = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("globalIPv6Address", PortPageModel.IPv6GlobalAddress.Value);
                    TestSummaryHelper.GetInstance().SetTestSummaryNode("globalIPv6Address", val, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(PortPageModel.IPv6GlobalAddress.DisplayState));
                }
                else
                {
                    TestSummaryHelper.GetInstance().RemoveNode("globalIPv6Address");
                }
            }
            else if (streamPageModel.IpLayerStatus.Value == GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetIII"))
            {
                // IPv4 path: srcIPAddress is written only when the stream's IP layer status text
                // equals the localized EthernetIII string. For any other status the node is
                // removed below.
                val = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("srcIPAddress", PortPageModel.IpAddress.Value);
                TestSummaryHelper.GetInstance().SetTestSummaryNode("srcIPAddress", val, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(PortPageModel.IpAddress.DisplayState));
            }
            else
            {
                TestSummaryHelper.GetInstance().RemoveNode("srcIPAddress");
            }

            // Only a localized Enabled or Disabled status is written here, chosen by whether the
            // stream's source UDP port control is shown. The port number itself never reaches the
            // summary.
            if (streamPageModel.SourceUdpPort.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported && streamPageModel.SourceUdpPort.DisplayState != Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unapplicable)
            {
                val = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("srcUDPPortStatus", GetString(Ralsanex.Protocol.Design.Presentation.LanguageDesign.ID, "Design.Presentation.Enabled"));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("srcUDPPortStatus", val, true);
            }
            else
            {
                val = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("srcUDPPortStatus", GetString(Ralsanex.Protocol.Design.Presentation.LanguageDesign.ID, "Design.Presentation.Disabled"));
                TestSummaryHelper.GetInstance().SetTestSummaryNode("srcUDPPortStatus", val, true);
            }
        }
    }
}
