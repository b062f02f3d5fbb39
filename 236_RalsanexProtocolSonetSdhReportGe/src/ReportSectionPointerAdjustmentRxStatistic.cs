/*
 * Builds the receive statistics section. One query object over the given path supplies count and
 * seconds figures for pointer increments, pointer decrements, and pointers with and without a new
 * data flag. These are laid out in a table with a header row first.
 */
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;	
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions.GeneratorSignal;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionPointerAdjustmentRxStatistic : Report8100Section
    {
        public ReportSectionPointerAdjustmentRxStatistic(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

            Title = presentationTranslator.GetString("Protocol.Statistics");

            QueryPointerAdjustmentStatisticRx query = new QueryPointerAdjustmentStatisticRx(inputData, xPath);

            // Five rows by three columns: row 0 is the header (item, count, seconds), and rows 1
            // to 4 each pair a count with its seconds value.
            Report8100Table v = new Report8100Table(5, 3, false, true);
            v[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
            v[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.Count"));
            v[0][2] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Statistics.Seconds"));

            // Row labels here are fixed English text, while the header row goes through the
            // presentation translator.
            v[1][0] = new Report8100TableRowItem("Pointer Increment");
            v[1][1] = new Report8100TableRowItem(query.PointerIncrementCount.ToString());
            v[1][2] = new Report8100TableRowItem(query.PointerIncrementSeconds.ToString());
            // A row has a single state, taken from the count member only, so the seconds cell is
            // shown with the count's state.
            v[1].State = query.GetMemberState("PointerIncrementCount");

            v[2][0] = new Report8100TableRowItem("Pointer Decrement");
            v[2][1] = new Report8100TableRowItem(query.PointerDecrementCount.ToString());
            v[2][2] = new Report8100TableRowItem(query.PointerDecrementSeconds.ToString());
            v[2].State = query.GetMemberState("PointerDecrementCount");

            v[3][0] = new Report8100TableRowItem("NDF");
            v[3][1] = new Report8100TableRowItem(query.PointerWithNDFCount.ToString());
            v[3][2] = new Report8100TableRowItem(query.PointerWithNDFSeconds.ToString());
            // For the two flag rows, the state member names differ from the property names read
            // for the cells, so one can't be derived from the other.
            v[3].State = query.GetMemberState("NewDataFlagCount");

            v[4][0] = new Report8100TableRowItem("No NDF");
            v[4][1] = new Report8100TableRowItem(query.PointerWithNormalNDFCount.ToString());
            v[4][2] = new Report8100TableRowItem(query.PointerWithNormalNDFSeconds.ToString());
            v[4].State = query.GetMemberState("NormalNewDataFlagCount");

            AddComponent(v);
        }
    }
}
