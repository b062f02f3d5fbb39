/*
 * Builds a transmit-side external Ethernet configuration table showing the signal interface and
 * rate as translated enum labels, or marks the section unsupported when the data is missing. It
 * reads the ExternalEthernet child of the given path through QueryExternalEthernetConfigurationTx.
 * ReportSectionGfpClientTx checks the resulting State and adds the section only when it is not
 * ObjectStateUnsupported.
 */
using System.Xml;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
  public class ReportSectionGfpClientTxExternelEthenetConfiguration : Report8100Section
  {
    public ReportSectionGfpClientTxExternelEthenetConfiguration(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presenstationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Translator sonetSdhTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
      Title = sonetSdhTranslator.GetString("SonetSdh.Gfp.ExternalConfiguration");

      QueryExternalEthernetConfigurationTx xmlInputData = new QueryExternalEthernetConfigurationTx(inputData, xPath + "/ExternalEthernet");
      // When the node is absent no table is added, so an unsupported section has a title but no
      // content.
      if (xmlInputData.isInXmlData() == true)
      {
        // A header row plus interface and rate rows, each in item and value columns.
        Report8100Table configTable = new Report8100Table(3, 2, false, true);

        configTable[0][0] = new Report8100TableRowItem(presenstationTranslator.GetString("Protocol.Common.Item"));
        configTable[0][1] = new Report8100TableRowItem(presenstationTranslator.GetString("Protocol.Common.Value"));

        string str = StringManipulations.GetStringFromEnumValue(xmlInputData.SignalInterface.GetType(), (int)xmlInputData.SignalInterface, sonetSdhTranslator, "SonetSdh.Gfp.Channel.Interface");
        configTable[1][0] = new Report8100TableRowItem(presenstationTranslator.GetString("Protocol.Common.Interface"));
        configTable[1][1] = new Report8100TableRowItem(str);
        configTable[1].State = xmlInputData.GetMemberState("SignalInterface");

        // The rate label uses the same enum-to-text lookup as the interface, with its own key
        // prefix.
        str = StringManipulations.GetStringFromEnumValue(xmlInputData.SignalRate.GetType(), (int)xmlInputData.SignalRate, sonetSdhTranslator, "SonetSdh.Gfp.Channel.Rate");
        configTable[2][0] = new Report8100TableRowItem(presenstationTranslator.GetString("Protocol.Common.Rate"));
        configTable[2][1] = new Report8100TableRowItem(str);
        configTable[2].State = xmlInputData.GetMemberState("SignalRate");

        AddComponent(configTable);
      }
      else
      {
        this.State = EObjectState.ObjectStateUnsupported;
      }
    }
  }
}
