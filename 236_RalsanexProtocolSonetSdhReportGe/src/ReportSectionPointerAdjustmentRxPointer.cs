/*
 * Builds the receive pointer section. A query object over the same document and path supplies the
 * current pointer value and the cumulative pointer offset. These go into a two-column table below
 * a header row, and each data row carries the state of the member it shows.
 */
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions.GeneratorSignal;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionPointerAdjustmentRxPointer : Report8100Section
    {
        public ReportSectionPointerAdjustmentRxPointer(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

            Title = sonetTranslator.GetString("SonetSdh.Common.Pointer");

            QueryPointerAdjustmentStatisticRx query = new QueryPointerAdjustmentStatisticRx(inputData, xPath);

            // Three rows by two columns, indexed as v[row][column]: row 0 holds the item and value
            // headers, and rows 1 and 2 hold the data.
            Report8100Table v = new Report8100Table(3, 2, false, true);
            v[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
            v[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

            v[1][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.CurrentValue"));
            v[1][1] = new Report8100TableRowItem(query.CurrentPointerValue.ToString());
            // The row state is looked up by a member name given as a string literal, not taken
            // from the property read above, so the two must be kept naming the same member.
            v[1].State = query.GetMemberState("CurrentPointerValue");

            v[2][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.CumulativeOffset"));
            v[2][1] = new Report8100TableRowItem(query.CumulativePointerOffset.ToString());
            v[2].State = query.GetMemberState("CumulativePointerOffset");

            AddComponent(v);
        }
    }
}
