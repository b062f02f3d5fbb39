/*
 * Builds the pointer steps section. An injection query over the given path supplies the pointer
 * increment and decrement counts, each on its own row of a two-column table below a header row,
 * and each row is given the state of its member.
 */
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;	
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions.GeneratorSignal;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionPointerAdjustmentTxPointerSteps : Report8100Section
    {
        public ReportSectionPointerAdjustmentTxPointerSteps(XmlDocument inputData, string xPath)
            : base(inputData, xPath, "Pointer steps")
        {
            Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

            Title = "Pointer steps";

            QueryPointerAdjustmentInjection query = new QueryPointerAdjustmentInjection(inputData, xPath);

            Report8100Table v = new Report8100Table(3, 2, false, true);
            v[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
            v[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

            v[1][0] = new Report8100TableRowItem("Pointer Increment");
            v[1][1] = new Report8100TableRowItem(query.PointerIncrementCount.ToString());
            // State lookups use member names ending in Value, which differ from the
            // PointerIncrementCount and PointerDecrementCount properties read for the cells.
            v[1].State = query.GetMemberState("PointerIncrementCountValue");

            v[2][0] = new Report8100TableRowItem("Pointer Decrement");
            v[2][1] = new Report8100TableRowItem(query.PointerDecrementCount.ToString());
            v[2].State = query.GetMemberState("PointerDecrementCountValue");

            AddComponent(v);
        }
    }
}
