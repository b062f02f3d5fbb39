/*
 * Builds a receive-side external Ethernet configuration table showing the signal interface and
 * rate as translated enum labels, or marks the section unsupported when that data is absent. It
 * queries the ExternalEthernet child of the given path. If isInXmlData reports the node missing,
 * no table is added and State becomes ObjectStateUnsupported, which a parent can check before
 * adding the section.
 */
using System.Xml;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
  public class ReportSectionGfpClientRxConfiguration : Report8100Section
  {
    public ReportSectionGfpClientRxConfiguration(XmlDocument inputData, string xPath)
      : base(inputData, xPath)
    {
      Translator presenstationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
      Translator sonetSdhTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;
      Title = sonetSdhTranslator.GetString("SonetSdh.Gfp.ExternalConfiguration");

      // The query path appends /ExternalEthernet, so with xPath "/Gfp" it reads
      // "/Gfp/ExternalEthernet".
      QueryExternalEthernetConfigurationRx xmlInputData = new QueryExternalEthernetConfigurationRx(inputData, xPath + "/ExternalEthernet");
      if (xmlInputData.isInXmlData() == true)
      {
        Report8100Table configTable = new Report8100Table(3, 2, false, true);

        configTable[0][0] = new Report8100TableRowItem(presenstationTranslator.GetString("Protocol.Common.Item"));
        configTable[0][1] = new Report8100TableRowItem(presenstationTranslator.GetString("Protocol.Common.Value"));

        // Turns the enum into a label by passing its runtime type and integer value, together with
        // the translator and a key prefix, to StringManipulations.GetStringFromEnumValue.
        string str = StringManipulations.GetStringFromEnumValue(xmlInputData.SignalInterface.GetType(), (int)xmlInputData.SignalInterface, sonetSdhTranslator, "SonetSdh.Gfp.Channel.Interface");
        configTable[1][0] = new Report8100TableRowItem(presenstationTranslator.GetString("Protocol.Common.Interface"));
        configTable[1][1] = new Report8100TableRowItem(str);
        // State is set per row and keyed by the query member name.
        configTable[1].State = xmlInputData.GetMemberState("SignalInterface");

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
