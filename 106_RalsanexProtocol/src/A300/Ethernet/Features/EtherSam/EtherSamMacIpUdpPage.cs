using System.ComponentModel;
using System.Drawing;
using Ralsanex.Protocol.A300.Ethernet.Features.Stream;

namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam
{
  /// <summary>
  /// The EtherSAM MAC/IP/UDP page of the services ("MACIPUDP" in the stream setup): the frame analyzer's background
  /// stream page, whose TOS/DS button opens EtherSAM's TOS/DS configuration (EtherSamTosDsBackgroundConfig), which
  /// edits the selected service of the EtherSAM MAC/IP/UDP page model.
  /// </summary>
  [ToolboxItem(false)]
  public class EtherSamMacIpUdpPage : TrafficGenBackConfigStreamPage
  {
    public EtherSamMacIpUdpPage()
    {
      Name = "EtherSamMacIpUdpPage";
    }

    protected override void ShowTosDsPopup(string title)
    {
      ShowPopup<EtherSamTosDsBackgroundConfig>(title, "Stream.TrafficGen.TrafficGenTOS.Description", new Size(417, 320), 9100);
    }
  }
}
