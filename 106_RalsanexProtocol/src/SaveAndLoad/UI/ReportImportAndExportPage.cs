/*
 * Specializes the shared import/export page for reports by setting its pop-up name from the
 * report-generation language resources.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.SaveAndLoad.UI
{
  internal class ReportImportAndExportPage : ImportAndExportPage
  {
    public ReportImportAndExportPage()
    {
      PopUpName = LanguageReportGeneration.ReportGeneration_ReportPopUpName;
    }
  }
}
