/*
 * Writes the trace route configuration part of the test summary: destination address, timeout and
 * maximum hop count. The constructor fetches instance 1 of the trace route and Ethernet port page
 * models, updates both, then writes each setting through the shared TestSummaryHelper instance.
 */
namespace Ralsanex.Protocol.TestCaseHandler.Report;

using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.TestCaseHandler.DataExtractor;

public class TraceRouteTestConfigurationDataExtractorSection : TestConfigurationDataExtractorSection
{
    private readonly EthernetPortPageModel m_portPageModel;
    private readonly TraceRoutePageModel m_traceRoutePageModel;

    /// <summary>
    /// Scratch holder for the value just returned by GetValidValueFromMDF; after the section is
    /// built it holds the hop count value.
    /// </summary>
    private string m_nodeType = string.Empty;

    public TraceRouteTestConfigurationDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider) : base(provider, servicesProvider)
    {
        PageModelID pageModelID = new PageModelID(typeof(TraceRoutePageModel), 1);
        m_traceRoutePageModel = (TraceRoutePageModel)PageModelProvider.GetPageModel(pageModelID);
        PageModelID pageModelID2 = new PageModelID(typeof(EthernetPortPageModel), 1);
        m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(pageModelID2);
        m_traceRoutePageModel.Update();
        // Both models are updated before any value is read; the virtual builder then runs from
        // this constructor, before any derived class's constructor body.
        m_portPageModel.Update();
        AddReportSectionStream();
    }

    protected virtual void AddReportSectionStream()
    {
        // Each setting is first passed through GetValidValueFromMDF under its key, then stored
        // with true and its display state cast to the interop EObjectState type the helper takes.
        m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("destIPAddress", m_traceRoutePageModel.DestinationIpAddress.Value);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("destIPAddress", m_nodeType, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_traceRoutePageModel.DestinationIpAddress.DisplayState));
        m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("timeoutMs", m_traceRoutePageModel.Timeout.Value);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("timeoutMs", m_nodeType, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_traceRoutePageModel.Timeout.DisplayState));
        m_nodeType = TestSummaryHelper.GetInstance().GetValidValueFromMDF("maxHOPcount", m_traceRoutePageModel.MaxHopCount.Value);
        TestSummaryHelper.GetInstance().SetTestSummaryNode("maxHOPcount", m_nodeType, true, (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_traceRoutePageModel.MaxHopCount.DisplayState));
    }
}
