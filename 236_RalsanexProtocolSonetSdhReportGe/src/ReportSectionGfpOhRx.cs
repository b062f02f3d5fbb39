/*
 * Builds the receive-side GFP overhead section as three titled containers, one each for client
 * data, client management and reserved PTI frames. Every container holds the same three
 * subsections in the same order: core header, type header and extension header. The subsections
 * differ only by the frame key passed to them, "data", "mgt" or "reserved", which the core and
 * extension headers hand to QueryGfpOhStatisticRx. All of them share the XML document and this
 * section's XPath.
 */
using System.Text;
using System.Xml;
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class ReportSectionGfpOhRx:Report8100Section
    {
        public ReportSectionGfpOhRx(XmlDocument inputData,string xPath)
            :base(inputData, xPath)
        {
            Kernos.Globalization.Translator appTrsl = TranslatorManager.GetTranslatorManager().ApplicationTranslator;
            Kernos.Globalization.Translator sonetTrsl = TranslatorManager.GetTranslatorManager().SonetTranslator;

            this.Title = appTrsl.GetString("Application8100.Title.GFPOHRx");

            // Container titles come from the SONET translator, while the section title comes from
            // the application translator.
            Report8100SectionContainer cliDataFrsContainer = new Report8100SectionContainer(sonetTrsl.GetString("SonetSdh.Gfp.ClientDataFrames"));

            // The same key is passed to all three headers of a container so they describe one
            // frame type.
            ReportSectionGfpOhRxCoreHeader cliDataFrsCore = new ReportSectionGfpOhRxCoreHeader(inputData, this.XPath, "data");
            cliDataFrsContainer.AddReportSection(cliDataFrsCore);

            ReportSectionGfpOhRxTypeHeader cliDataFrsType = new ReportSectionGfpOhRxTypeHeader(inputData, this.XPath, "data");
            cliDataFrsContainer.AddReportSection(cliDataFrsType);

            ReportSectionGfpOhRxExtensionHeader cliDataFrsExt = new ReportSectionGfpOhRxExtensionHeader(inputData, this.XPath, "data");
            cliDataFrsContainer.AddReportSection(cliDataFrsExt);

            // Each container is attached after its three subsections are added, in the order data,
            // management, reserved.
            this.AddComponent(cliDataFrsContainer);


            Report8100SectionContainer cliMgtFrsContainer = new Report8100SectionContainer(sonetTrsl.GetString("SonetSdh.Gfp.ClientManagementFrames"));

            ReportSectionGfpOhRxCoreHeader cliMgtFrsCore = new ReportSectionGfpOhRxCoreHeader(inputData, this.XPath, "mgt");
            cliMgtFrsContainer.AddReportSection(cliMgtFrsCore);

            ReportSectionGfpOhRxTypeHeader cliMgtFrsType = new ReportSectionGfpOhRxTypeHeader(inputData, this.XPath, "mgt");
            cliMgtFrsContainer.AddReportSection(cliMgtFrsType);

            ReportSectionGfpOhRxExtensionHeader cliMgtFrsExt = new ReportSectionGfpOhRxExtensionHeader(inputData, this.XPath, "mgt");
            cliMgtFrsContainer.AddReportSection(cliMgtFrsExt);

            this.AddComponent(cliMgtFrsContainer);


            Report8100SectionContainer reservFrsContainer = new Report8100SectionContainer(sonetTrsl.GetString("SonetSdh.Gfp.ReservedPtiFrames"));

            ReportSectionGfpOhRxCoreHeader reservFrsCore = new ReportSectionGfpOhRxCoreHeader(inputData, this.XPath, "reserved");
            reservFrsContainer.AddReportSection(reservFrsCore);

            ReportSectionGfpOhRxTypeHeader reservFrsType = new ReportSectionGfpOhRxTypeHeader(inputData, this.XPath, "reserved");
            reservFrsContainer.AddReportSection(reservFrsType);

            ReportSectionGfpOhRxExtensionHeader reservFrsExt = new ReportSectionGfpOhRxExtensionHeader(inputData, this.XPath, "reserved");
            reservFrsContainer.AddReportSection(reservFrsExt);

            this.AddComponent(reservFrsContainer);

        }
    }
}
