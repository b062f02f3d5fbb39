/*
 * Builds the transmit pointer section. A query object over the given path supplies the current
 * pointer value, which is shown in a small table below a header row, and that row carries the
 * member's state.
 */
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;	
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions.GeneratorSignal;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionPointerAdjustmentTxPointer : Report8100Section
    {
        public ReportSectionPointerAdjustmentTxPointer(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;
            Translator sonetTranslator = TranslatorManager.GetTranslatorManager().SonetTranslator;

            // The title comes from the SONET translator while the table headers use the
            // presentation translator, so their keys live in different string sets.
            Title = sonetTranslator.GetString("SonetSdh.Common.Pointer");

            QueryPointerAdjustmentStatisticTx query = new QueryPointerAdjustmentStatisticTx(inputData, xPath);

            // Two rows by two columns: a header row, then a single data row.
            Report8100Table v = new Report8100Table(2, 2, false, true);
            v[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
            v[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

            v[1][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.CurrentValue"));
            v[1][1] = new Report8100TableRowItem(query.CurrentPointerValue.ToString());
            v[1].State = query.GetMemberState("CurrentPointerValue");

            AddComponent(v);
        }
    }
}
