/*
 * Specializes the shared import/export page for save and load by setting its pop-up name from the
 * save-and-load language resources.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.SaveAndLoad.UI
{
  internal class SaveAndLoadImportAndExportPage : ImportAndExportPage
  {
    public SaveAndLoadImportAndExportPage()
    {
      PopUpName = LanguageSaveAndLoad.SaveAndLoad_SaveAndLoadPopUpName;
    }
  }
}
