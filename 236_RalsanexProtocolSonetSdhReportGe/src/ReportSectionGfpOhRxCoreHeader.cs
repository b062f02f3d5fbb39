/*
 * Builds the core header subsection for one GFP frame type: a two-column item/value table showing
 * the PLI and cHEC fields. The values come from a QueryGfpOhStatisticRx, which is given the frame
 * key along with the XML data and XPath. Both values are shown in hexadecimal, and each row's
 * State comes from the query by member name.
 */
using System.Text;
using System.Xml;
using Ralsanex.Protocol.Services.Presentation;
 
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionGfpOhRxCoreHeader:Report8100Section
    {
        public ReportSectionGfpOhRxCoreHeader(XmlDocument inputData, string xPath, string frame)
            :base(inputData, xPath)
        {
            Kernos.Globalization.Translator sonetTrsl = TranslatorManager.GetTranslatorManager().SonetTranslator;
            Kernos.Globalization.Translator presTrsl = TranslatorManager.GetTranslatorManager().PresentationTranslator;

            this.Title = sonetTrsl.GetString("SonetSdh.Gfp.Oh.CoreHeader");

            QueryGfpOhStatisticRx query = new QueryGfpOhStatisticRx(inputData, xPath, frame);

            Report8100Table table = new Report8100Table(3, 2, false, true);

            table[0][0] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.Item"));
            table[0][1] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.Value"));

            table[1][0] = new Report8100TableRowItem(sonetTrsl.GetString("SonetSdh.Gfp.Oh.Pli"));
            // ConvertBase is told the value is base 10 and asked for base 16 padded to
            // Hexadecimal4Length, so for example 255 comes out as FF before padding.
            table[1][1] = new Report8100TableRowItem(SuiConversion.ConvertBase(query.Pli, SuiConversion.BaseDecimal, SuiConversion.BaseHexadecimal, StringManipulations.Hexadecimal4Length));
            table[1].State = query.GetMemberState("OhPli");

            table[2][0] = new Report8100TableRowItem(sonetTrsl.GetString("SonetSdh.Gfp.Oh.Chec"));
            table[2][1] = new Report8100TableRowItem(SuiConversion.ConvertBase(query.CHec, SuiConversion.BaseDecimal, SuiConversion.BaseHexadecimal, StringManipulations.Hexadecimal4Length));
            table[2].State = query.GetMemberState("OhCHec");

            this.AddComponent(table);
        }
    }
}
