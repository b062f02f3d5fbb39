/*
 * Records the network settings of an EtherSAM test in the test summary. The traffic stream page
 * model is fetched and refreshed first. The IP version node is written next, followed by either
 * the IPv6 link-local and global address nodes or the IPv4 source address node, depending on the
 * selected IP version index. The source UDP port node is written last. Each value is passed
 * through GetValidValueFromMDF under its node name before SetTestSummaryNode stores it, mostly
 * with the control's display state cast to EObjectState.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.InterfaceSetup.DataExtractor
{
  /// <summary>
  /// Represents the EtherSAM Structure in the DataExtractor
  /// </summary>
  public class EtherSamStructureDataExtractorSection : StructureDataExtractorSection
  {
    /// <summary>
    /// The Constructor
    /// </summary>
    /// <param name="provider">The PageModel provider</param>
    /// <param name="servicesProvider">ICommonServicesProvider</param>
    public EtherSamStructureDataExtractorSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider)
      : base(provider, servicesProvider)
    { }

    /// <summary>
    /// Reads the port settings through PortPageModel and the UDP port from instance 1 of the
    /// traffic stream page model.
    /// </summary>
    protected override void AddSectionNetwork()
    {
      PageModelID tsrpageModelId = new PageModelID(typeof(TrafficStreamPageModel), 1);
      TrafficStreamPageModel trafficStreamPageModel = (TrafficStreamPageModel)PageModelProvider.GetPageModel(tsrpageModelId);
      // Refreshed here so that the SourceUdpPort value and display state read at the end of this
      // method are current.
      trafficStreamPageModel.Update();

      //Network
      //IP Version
      //this section is common to all models
      String nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("ipVersion", PortPageModel.IPVersion.SelectedValue);
      TestSummaryHelper.GetInstance().SetTestSummaryNode("ipVersion", nodeValue, true, (EObjectState)(PortPageModel.IPVersion.DisplayState));

      //following are ipv6 specific, but not sure about the actual models as they
      //are not mentioned in the Etherexplorer handler
      if (PortPageModel.IPVersion.SelectedIndex == 1)
      {
        //Local Link Address
          nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("linkLocalIPv6Address", PortPageModel.IPv6LinkLocalAddress.Value);
          TestSummaryHelper.GetInstance().SetTestSummaryNode("linkLocalIPv6Address", nodeValue, true, (EObjectState)(PortPageModel.IPv6LinkLocalAddress.DisplayState));

        //Global Address
        if (PortPageModel.InterfaceIDStatusTyped.Value == false)
        {
          // Without a typed interface ID the global address is not taken from the page model: an
          // empty value is validated instead and the node is marked ObjectStateUnsupported.
          nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("globalIPv6Address", "");
          TestSummaryHelper.GetInstance().SetTestSummaryNode("globalIPv6Address", nodeValue, true, EObjectState.ObjectStateUnsupported);
        }
        else
        {
          nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("globalIPv6Address", PortPageModel.IPv6GlobalAddress.Value);
          TestSummaryHelper.GetInstance().SetTestSummaryNode("globalIPv6Address", nodeValue, true, (EObjectState)(PortPageModel.IPv6GlobalAddress.DisplayState));
        }
      }
      else
      {
        //Source IP Address
        nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("srcIPAddress", PortPageModel.IpAddress.Value);
        // Any index other than 1 records only the source address, and none of the IPv6 nodes are
        // written.
        TestSummaryHelper.GetInstance().SetTestSummaryNode("srcIPAddress", nodeValue, true, (EObjectState)(PortPageModel.IpAddress.DisplayState));
      }

      //Source UDP Port Number
      if(trafficStreamPageModel.SourceUdpPort.DisplayState != DisplayState.Unapplicable 
          && trafficStreamPageModel.SourceUdpPort.DisplayState != DisplayState.Editable)
      {
          // The port value is recorded only when its display state is neither Unapplicable nor
          // Editable, and that state is passed along with it.
          nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>( "srcUDPPortStatus",
                                trafficStreamPageModel.SourceUdpPort.Value);
          TestSummaryHelper.GetInstance().SetTestSummaryNode("srcUDPPortStatus", nodeValue, true,
                                (EObjectState)(trafficStreamPageModel.SourceUdpPort.DisplayState));
      }
      else
      {
        // Otherwise the localized "Disabled" text from the design language resources is recorded,
        // using the overload that takes no display state.
        nodeValue = TestSummaryHelper.GetInstance().GetValidValueFromMDF<string>("srcUDPPortStatus", GetString(LanguageDesign.ID, "Design.Presentation.Disabled"));
        TestSummaryHelper.GetInstance().SetTestSummaryNode("srcUDPPortStatus", nodeValue, true);
      }
    }
  }
}
