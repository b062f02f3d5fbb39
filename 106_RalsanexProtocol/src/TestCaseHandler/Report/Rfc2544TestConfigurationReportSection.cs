/*
 * Builds the RFC 2544 test configuration part of a report from the current UI settings, as a tree
 * of report sections holding two-column tables of label and value cells. The constructor fetches
 * instance 1 of the RSC, traffic stream and Ethernet port page models and refreshes each. It then
 * adds, in order, the test type section, a "Stream" section holding a source and a destination
 * subsection, and the remote ID section. The source and destination builders write into the shared
 * stream section, so it has to exist before they run. Address rows switch between IPv4 and IPv6 on
 * the port's IP version, and for HTML output several null localized labels are replaced by a
 * blank.
 */
using System.Text;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Rsc.Presentation;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.A300.Ethernet;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    /// <summary>
    /// TestConfiguration report section.
    /// </summary>
    public class Rfc2544TestConfigurationReportSection : TestConfigurationReportSection
    {
        /// <summary>
        /// Fallback for HTML output where a localized label is combined with ??, so those cells get
        /// a single space instead of null.
        /// </summary>
        private const string BLANKSPACE = " ";
        private const string DOUBLEBLANKSPACE = "  ";
        /// <summary>
        /// Appended to the IPv6 address labels.
        /// </summary>
        private const string COLON_SEPRATOR = ":";

        /// <summary>
        /// Page models read by the builders. All three are instance 1 and are refreshed once in the
        /// constructor, before any builder reads them.
        /// </summary>
        private readonly RscPageModel m_rscPageModel;
        private readonly TrafficStreamPageModel m_streamPageModel;
        private readonly EthernetPortPageModel m_portPageModel;
        /// <summary>
        /// Report output type. Within this class HTML changes only how some null localized labels
        /// are handled, and the value is also passed on to the test type section.
        /// </summary>
        private readonly EReportFileType m_fileType;        

        /// <summary>
        /// Container titled "Stream" that collects the source and destination subsections before it
        /// is added as one component.
        /// </summary>
        private readonly ReportSection m_reportSectionStream;
        /// <summary>
        /// The RFC 2544 test scenario.
        /// </summary>        
        private readonly IRFC2544ScenarioUIElementsProvider m_rfc2544ScenarioUIElementsProvider;       
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="scenarioUIElementsProvider">Test scenario handler.</param>        
        /// <param name="provider">Page mode provider.</param>
        /// <param name="servicesProvider">Service provider.</param>
        /// <param name="filetype">File type.</param>
        public Rfc2544TestConfigurationReportSection(IRFC2544ScenarioUIElementsProvider scenarioUIElementsProvider,
            IPageModelProvider provider, ICommonServicesProvider servicesProvider, EReportFileType filetype) :            
            base(provider, servicesProvider)
        {
            // Stored first because the test type, source and destination builders called below all
            // read it.
            m_fileType = filetype;

            PageModelID rscPageModelId = new PageModelID(typeof(RscPageModel), 1);
            m_rscPageModel = (RscPageModel)PageModelProvider.GetPageModel(rscPageModelId);
            PageModelID trafficStreamPageModelId = new PageModelID(typeof(TrafficStreamPageModel), 1);
            m_streamPageModel = (TrafficStreamPageModel)PageModelProvider.GetPageModel(trafficStreamPageModelId);
            PageModelID ethernetPortPageModelId = new PageModelID(typeof(EthernetPortPageModel), 1);
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(ethernetPortPageModelId);           
            m_rfc2544ScenarioUIElementsProvider = scenarioUIElementsProvider;  

            
            
            // Each model is refreshed once here; the builders read values without refreshing
            // again.
            m_rscPageModel.Update();
            m_streamPageModel.Update();
            m_portPageModel.Update();           
            
            // Created before the source and destination builders, which add their subsections to
            // it. It is itself added only after both have run, so it is complete when it joins
            // this section.
            m_reportSectionStream = new ReportSection(Services);

            //
            // Add sections to the RFC2544 test configuration.
            //  
            AddReportSectionTestType();
            // These builders are virtual and run from the constructor, so an override in a
            // subclass executes before that subclass's own constructor body and cannot rely on its
            // own fields being set yet.
            AddReportSectionSourceStream();
            AddReportSectionDestinationStream();
            m_reportSectionStream.Title = Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Stream");
            AddComponent(m_reportSectionStream);            
            // Remote ID is added last, after the stream section.
            AddReportSectionRemoteId();
        }

        #region private/protected member function       
        
        /// <summary>
        /// Builds the source subsection: a one-row title table with the localized "Source" text,
        /// then a four-row table of source MAC, IPv4 or link-local IPv6 address, global IPv6
        /// address and UDP port. The MAC and the IPv6 addresses come from the port page model,
        /// while the IPv4 address and UDP port come from the traffic stream page model.
        /// </summary>
        protected virtual void AddReportSectionSourceStream()
        {
            ReportSection sectionSrcMac = new ReportSection(Services);
            ReportSection parameterSourceLayer2 = new ReportSection(Services);
            ReportSection parameterSource = new ReportSection(Services);
            // One row by two columns; the second cell is left empty and editable, and only the
            // first carries the title text.
            ReportTable sourceTitleTable = new ReportTable(Services, 1, 2, false, false);            
            // For HTML a null localized "Source" text becomes a single space; other file types
            // pass the value through unchanged.
            sourceTitleTable[0][0] = (m_fileType == EReportFileType.HTML ? new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageDesign.ID, "Design.Common.Source") ?? BLANKSPACE) : new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageDesign.ID, "Design.Common.Source")));
            sourceTitleTable[0][1] = new ReportTableRowItem();
            sourceTitleTable[0][1].State = EObjectState.ObjectStateEditable;
            sourceTitleTable[0].State = EObjectState.ObjectStateEditable;
            sectionSrcMac.AddComponent(sourceTitleTable);
            
            //
            // Source
            //
            ReportTable parameterSourceTable = new ReportTable(Services, 4, 2, false, false);
            //
            // MAC address
            //            
            parameterSourceTable[0][0] = m_fileType == EReportFileType.HTML ? new ReportTableRowItem(m_portPageModel.StringLoader.MacAddress ?? BLANKSPACE) : new ReportTableRowItem(m_portPageModel.StringLoader.MacAddress);
            // The source MAC is the port's own MAC address, and its cell state follows the MAC
            // element's display state through a numeric enum cast.
            parameterSourceTable[0][1] = new ReportTableRowItem(m_portPageModel.MacAddress.Value);
            parameterSourceTable[0][1].State = (EObjectState)(((IModelElement)m_portPageModel.MacAddress).DisplayState);
            parameterSourceTable[0].State = EObjectState.ObjectStateEditable;


            // IP version index 1 selects IPv6, which fills rows 1 and 2 with the link-local and
            // global addresses.
            if (m_portPageModel.IPVersion.SelectedIndex == 1)
            {
                //
                // Link-local IPv6 address
                //
                parameterSourceTable[1][0] = m_fileType == EReportFileType.HTML ? (new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageInterfaceSetup.ID, "InterfaceSetup.Link-LocalIPv6Address") + COLON_SEPRATOR)) : (new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageInterfaceSetup.ID, "InterfaceSetup.Link-LocalIPv6Address") + COLON_SEPRATOR)); 
                parameterSourceTable[1][0].State = EObjectState.ObjectStateEditable;
                parameterSourceTable[1][1] = new ReportTableRowItem(m_portPageModel.IPv6LinkLocalAddress.Value);
                parameterSourceTable[1][1].State = (EObjectState)(((IModelElement)m_portPageModel.IPv6LinkLocalAddress).DisplayState);
                //
                // Global IPv6 address
                //
                parameterSourceTable[2][0] = m_fileType == EReportFileType.HTML ? new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageInterfaceSetup.ID, "InterfaceSetup.GlobalIPv6Address") + COLON_SEPRATOR) : new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageInterfaceSetup.ID, "InterfaceSetup.GlobalIPv6Address") + COLON_SEPRATOR);
                parameterSourceTable[2][0].State = EObjectState.ObjectStateEditable;
                parameterSourceTable[2][1] = new ReportTableRowItem(m_portPageModel.IPv6GlobalAddress.Value);                
                parameterSourceTable[2][1].State = (EObjectState)(((IModelElement)m_portPageModel.IPv6GlobalAddress).DisplayState);                
            }
            else
            {
                //
                // IP address
                //
                parameterSourceTable[1][0] = m_fileType == EReportFileType.HTML ? new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageInterfaceSetup.ID, "InterfaceSetup.IpAddress") ?? BLANKSPACE) : new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageInterfaceSetup.ID, "InterfaceSetup.IpAddress"));
                parameterSourceTable[1][0].State = EObjectState.ObjectStateEditable;
                // In IPv4 mode the IP layer status text is compared with the localized Ethernet II
                // data link layer text. On a match the source IP cell shows the localized
                // "disabled" text instead of an address.
                if (m_streamPageModel.IpLayerStatus.Value == Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII"))
                {                    
                    parameterSourceTable[1][1] = m_fileType == EReportFileType.HTML ? new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageDesign.ID, "Design.Presentation.Disabled"))  : new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageDesign.ID, "Design.Presentation.Disabled"));
                    parameterSourceTable[1].State = EObjectState.ObjectStateEditable;
                }
                else
                {
                    parameterSourceTable[1][1] = new ReportTableRowItem(m_streamPageModel.SourceIpAddress.Value);
                    parameterSourceTable[1][1].State = (EObjectState)(((IModelElement)m_streamPageModel.SourceIpAddress).DisplayState);                    
                }
                
                // In IPv4 mode row 2 gets no content, only its state, so the table keeps its fixed
                // four rows and the UDP port stays on row 3.
                parameterSourceTable[2].State = EObjectState.ObjectStateEditable;
            }           
            //
            // Source UDP port
            //            
            parameterSourceTable[3][0] = m_fileType == EReportFileType.HTML ? new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.UdpPort") ?? BLANKSPACE) : new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.UdpPort"));
            parameterSourceTable[3][1] = new ReportTableRowItem(m_streamPageModel.SourceUdpPort.Value);
            parameterSourceTable[3][1].State = ((EObjectState)(((IModelElement)m_streamPageModel.SourceUdpPort).DisplayState));
            parameterSourceTable[3].State = EObjectState.ObjectStateEditable;  
            // Nesting: the table goes into a layer-2 section, that into the source section, and
            // that into the shared stream section.
            parameterSourceLayer2.AddComponent(parameterSourceTable);
            sectionSrcMac.AddComponent(parameterSourceLayer2);
            m_reportSectionStream.AddComponent(sectionSrcMac);
        }
       
       
        /// <summary>
        /// Builds the destination subsection like the source one, but with a three-row table:
        /// destination MAC, destination IPv6 or IPv4 address, and destination UDP port, all from
        /// the traffic stream page model. Unlike the source table, no row-level states are set
        /// here; only individual cells get states.
        /// </summary>
        protected virtual void AddReportSectionDestinationStream()
        {
            ReportSection sectionDesMac = new ReportSection(Services);
            ReportSection destinationLayer2Section = new ReportSection(Services);

            ReportTable destinationTitleTable = new ReportTable(Services, 1, 2, false, false);
            destinationTitleTable[0][0] = (m_fileType == EReportFileType.HTML ? new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageDesign.ID, "Design.Common.Destination") ?? BLANKSPACE) : new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageDesign.ID, "Design.Common.Destination")));
            destinationTitleTable[0][1] = new ReportTableRowItem();
            destinationTitleTable[0][1].State = EObjectState.ObjectStateEditable;
            destinationTitleTable[0].State = EObjectState.ObjectStateEditable;
            sectionDesMac.AddComponent(destinationTitleTable);
            //
            // Destination
            //
            ReportTable destinationTable = new ReportTable(Services, 3, 2, false, false);
            //
            // MAC address
            //            
            destinationTable[0][0] = m_fileType == EReportFileType.HTML ? new ReportTableRowItem(m_portPageModel.StringLoader.MacAddress ?? BLANKSPACE) : new ReportTableRowItem(m_portPageModel.StringLoader.MacAddress);
            destinationTable[0][0].State = EObjectState.ObjectStateEditable;
            // The destination MAC comes from the stream model, whereas the source MAC comes from
            // the port model.
            destinationTable[0][1] = new ReportTableRowItem(m_streamPageModel.DestinationMacAddress.Value);
            destinationTable[0][1].State = (EObjectState)(((IModelElement)m_streamPageModel.DestinationMacAddress).DisplayState);
                        

            // Index 1 again selects IPv6. Either branch fills row 1, so the UDP port is always on
            // row 2.
            if (m_portPageModel.IPVersion.SelectedIndex == 1)
            {
                //
                // Destination IPv6 address
                //
                destinationTable[1][0] = m_fileType == EReportFileType.HTML ? new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Abbreviate.DestinationIpv6Address") + COLON_SEPRATOR) : new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Abbreviate.DestinationIpv6Address") + COLON_SEPRATOR);
                destinationTable[1][0].State = EObjectState.ObjectStateEditable;
                destinationTable[1][1] = new ReportTableRowItem(m_streamPageModel.DestinationIpV6Address.Value);
                destinationTable[1][1].State = (EObjectState)(((IModelElement)m_streamPageModel.DestinationIpV6Address).DisplayState);
                
            }
            else
            {
                //
                // IP address
                //
                destinationTable[1][0] = m_fileType == EReportFileType.HTML ? new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageInterfaceSetup.ID, "InterfaceSetup.IpAddress") ?? BLANKSPACE) : new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageInterfaceSetup.ID, "InterfaceSetup.IpAddress"));
                destinationTable[1][0].State = EObjectState.ObjectStateEditable;
                destinationTable[1][1] = new ReportTableRowItem(m_streamPageModel.DestinationIpAddress.Value);
                destinationTable[1][1].State = (EObjectState)(((IModelElement)m_streamPageModel.DestinationIpAddress).DisplayState);
                
            }
            //
            // Destination UDP port
            //            
            destinationTable[2][0] = m_fileType == EReportFileType.HTML ? new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.UdpPort") ?? BLANKSPACE) : new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.UdpPort"));
            destinationTable[2][0].State = EObjectState.ObjectStateEditable;
            destinationTable[2][1] = new ReportTableRowItem(m_streamPageModel.DestinationUdpPort.Value);
            destinationTable[2][1].State = (EObjectState)(((IModelElement)m_streamPageModel.DestinationUdpPort).DisplayState);
          
            // Same nesting as the source side: table, then layer-2 section, then destination
            // section, then the shared stream section.
            destinationLayer2Section.AddComponent(destinationTable);
            sectionDesMac.AddComponent(destinationLayer2Section);
            m_reportSectionStream.AddComponent(sectionDesMac);
        }
       

        /// <summary>
        /// Add RemoteId section.
        /// </summary>
        protected virtual void AddReportSectionRemoteId()
        {
            // Builds a one-row table whose label is the RemoteId element's own label, and adds it
            // directly to this section rather than to the stream section.
            ReportSection sectionRemoteId = new ReportSection(Services);
            ReportTable tableRemoteId = new ReportTable(Services, 1, 2, false, false);

            tableRemoteId[0][0] = new ReportTableRowItem(((IModelElement)m_rscPageModel.RemoteId).Label);
            tableRemoteId[0][0].State = EObjectState.ObjectStateEditable;

            // The value is read only when the connection status is true and the remotes table has
            // at least one row; && short-circuits, so Rows[0] is not read on an empty table.
            // Example: connected with three remotes shows only the first row's RemoteId, while
            // disconnected, or connected with zero rows, shows the localized "disabled" text.
            if (m_rscPageModel.ConnectionStatusTyped.Value && (m_rscPageModel.ConnectedRemotesTable.Rows.Count > 0))
            {
                tableRemoteId[0][1] = new ReportTableRowItem(m_rscPageModel.ConnectedRemotesTable.Rows[0]["RemoteId"]);
               
            }
            else
            {
                tableRemoteId[0][1] = new ReportTableRowItem(Services.Globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageDesign.ID, "Design.Presentation.Disabled"));
              
            }
            tableRemoteId[0][1].State = EObjectState.ObjectStateEditable;

            sectionRemoteId.AddComponent(tableRemoteId);
            AddComponent(sectionRemoteId);
        }


        /// <summary>
        /// Add the test  type section.
        /// </summary>
        protected void AddReportSectionTestType()
        {
            // Passes on the scenario UI provider, page model provider, services and file type. It
            // is called first from the constructor, so test type precedes the stream and remote ID
            // sections.
            AddComponent(new Rfc2544TestTypeReportSection(m_rfc2544ScenarioUIElementsProvider, PageModelProvider, Services, m_fileType));
        }
        

        /// <summary>
        /// Add the test structure section.
        /// </summary>
        protected override void AddReportSectionStructure()
        {
            // Supplies the RFC 2544 structure section, built with the same page model provider and
            // services as this section.
            AddComponent(new Rfc2544StructureReportSection(PageModelProvider, Services));
        }

        #endregion
    }
}
