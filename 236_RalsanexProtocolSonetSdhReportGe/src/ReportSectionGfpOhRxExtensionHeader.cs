/*
 * Builds the extension header subsection for one GFP frame type: an item/value table with CID,
 * spare and eHEC rows read from a QueryGfpOhStatisticRx selected by the frame key. CID and spare
 * are shown in binary and eHEC in hexadecimal. Each row's State comes from the query under the
 * field's member name.
 */
using System.Text;
using System.Xml;
using Ralsanex.Protocol.Services.Presentation;
 
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionGfpOhRxExtensionHeader:Report8100Section
    {
        public ReportSectionGfpOhRxExtensionHeader(XmlDocument inputData, string xPath, string frame)
            : base(inputData, xPath)
        {
            Kernos.Globalization.Translator sonetTrsl = TranslatorManager.GetTranslatorManager().SonetTranslator;
            Kernos.Globalization.Translator presTrsl = TranslatorManager.GetTranslatorManager().PresentationTranslator;

            this.Title = sonetTrsl.GetString("SonetSdh.Gfp.Oh.ExtensionHeader");

            QueryGfpOhStatisticRx query = new QueryGfpOhStatisticRx(inputData, xPath, frame);

            // Four rows: the header plus the three extension header fields.
            Report8100Table table = new Report8100Table(4, 2, false, true);

            table[0][0] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.Item"));
            table[0][1] = new Report8100TableRowItem(presTrsl.GetString("Protocol.Common.Value"));

            table[1][0] = new Report8100TableRowItem(sonetTrsl.GetString("SonetSdh.Gfp.Cid"));
            // CID is converted from base 10 to base 2 padded to Binary4x2Length, so for example 5
            // becomes 101 before padding. The cell is tagged with the Binary4x2 report format.
            table[1][1] = new Report8100TableRowItem(SuiConversion.ConvertBase(query.Cid, SuiConversion.BaseDecimal, SuiConversion.BaseBinary, StringManipulations.Binary4x2Length), Report8100ComponentText.ReportStringFormat.Binary4x2);
            table[1].State = query.GetMemberState("OhCid");

            table[2][0] = new Report8100TableRowItem(sonetTrsl.GetString("SonetSdh.Gfp.Oh.Spare"));
            table[2][1] = new Report8100TableRowItem(SuiConversion.ConvertBase(query.Spare, SuiConversion.BaseDecimal, SuiConversion.BaseBinary, StringManipulations.Binary4x2Length), Report8100ComponentText.ReportStringFormat.Binary4x2);
            table[2].State = query.GetMemberState("OhSpare");

            table[3][0] = new Report8100TableRowItem(sonetTrsl.GetString("SonetSdh.Gfp.Oh.Ehec"));
            table[3][1] = new Report8100TableRowItem(SuiConversion.ConvertBase(query.EHec, SuiConversion.BaseDecimal, SuiConversion.BaseHexadecimal, StringManipulations.Hexadecimal4Length));
            table[3].State = query.GetMemberState("OhEHec");

            this.AddComponent(table);
        }
    }
}
