/*
 * Builds the pointer jump section. An injection query over the given path supplies the new pointer
 * value and the new data flag status, shown in a three-row, two-column table below a header row.
 */
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions.GeneratorSignal;


namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionPointerAdjustmentTxPointerJump : Report8100Section
    {
        public ReportSectionPointerAdjustmentTxPointerJump(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

            // The title and both row labels are literal English strings; only the header cells go
            // through the translator.
            Title = "Pointer Jump";

            QueryPointerAdjustmentInjection query = new QueryPointerAdjustmentInjection(inputData, xPath);

            Report8100Table v = new Report8100Table(3, 2, false, true);
            v[0][0] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Item"));
            v[0][1] = new Report8100TableRowItem(presentationTranslator.GetString("Protocol.Common.Value"));

            v[1][0] = new Report8100TableRowItem("New Pointer Value");
            v[1][1] = new Report8100TableRowItem(query.NewPointerValue.ToString());
            v[1].State = query.GetMemberState("NewPointerValue");

            v[2][0] = new Report8100TableRowItem("New Data Flag (NDF)");
            // The flag is shown as a check-box cell built from the status value, unlike the
            // pointer value, which is converted to text.
            v[2][1] = new Report8100TableRowCheckBoxItem(query.NewDataFlagStatus);
            v[2].State = query.GetMemberState("NewDataFlagStatus");

            AddComponent(v);
        }
    }
}
