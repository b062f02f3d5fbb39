/*
 * Builds the transmit pointer-adjustment section: it sets a translated title, then creates three
 * child sections over the same XML document and adds them as components in this order: current
 * pointer, pointer steps, pointer jump.
 */
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Design.ReportGenerator;
using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;	
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions.GeneratorSignal;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionPointerAdjustementTx : Report8100Section
    {
        public ReportSectionPointerAdjustementTx(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            Translator translator = TranslatorManager.GetTranslatorManager().ApplicationTranslator;
            Title = translator.GetString("Application8100.Title.PointerAdjustTx");

            // Each child gets base.XPath, the section's own path property, not the raw xPath
            // argument, so all three resolve their nodes from the same root.
            ReportSectionPointerAdjustmentTxPointer sect = new ReportSectionPointerAdjustmentTxPointer(inputData, base.XPath);
            ReportSectionPointerAdjustmentTxPointerSteps subSect = new ReportSectionPointerAdjustmentTxPointerSteps(inputData, base.XPath);
            ReportSectionPointerAdjustmentTxPointerJump subSect2 = new ReportSectionPointerAdjustmentTxPointerJump(inputData, base.XPath);

            AddComponent(sect);
            AddComponent(subSect);
            AddComponent(subSect2);
        }
    }
}
