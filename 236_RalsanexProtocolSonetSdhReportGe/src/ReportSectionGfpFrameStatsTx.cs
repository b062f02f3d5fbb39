/*
 * Builds the transmit-side GFP frame statistics section as a parent with a translated application
 * title and five child sections: client data frames, client management frames, control frames,
 * total frames and transport layer. Each child gets the same XML document and this section's
 * XPath, so all of them read statistics from the same path. They are added in that order.
 */
using System.Text;
using System.Xml;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
 
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionGfpFrameStatsTx:Report8100Section
    {
        public ReportSectionGfpFrameStatsTx(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
            Kernos.Globalization.Translator appTrsl = TranslatorManager.GetTranslatorManager().ApplicationTranslator;
            
            this.Title = appTrsl.GetString("Application8100.Title.GFPFrameStatsTx");
            // Children take this.XPath from the base rather than the raw constructor parameter.
            ReportSectionGfpFrameStatsTxClientDataFrames clientDataFrs = new ReportSectionGfpFrameStatsTxClientDataFrames(inputData, this.XPath);
            this.AddComponent(clientDataFrs);
            ReportSectionGfpFrameStatsTxClientManagementFrames cliMgmFrs = new ReportSectionGfpFrameStatsTxClientManagementFrames(inputData, this.XPath);
            this.AddComponent(cliMgmFrs);
            ReportSectionGfpFrameStatsTxControlFrames ctrlFrs = new ReportSectionGfpFrameStatsTxControlFrames(inputData, this.XPath);
            this.AddComponent(ctrlFrs);
            ReportSectionGfpFrameStatsTxTotalFrames totalFrs = new ReportSectionGfpFrameStatsTxTotalFrames(inputData, this.XPath);
            this.AddComponent(totalFrs);
            ReportSectionGfpFrameStatsTxTransportLayer layerTransp = new ReportSectionGfpFrameStatsTxTransportLayer(inputData, this.XPath);
            this.AddComponent(layerTransp);
        }
    }
}
