/*
 * Loads OLM data from a file name under an OlmStorage.PartialMode. It returns a bool and passes a
 * message out as a string.
 */
namespace Ralsanex.Catalog.Olm
{
    #region interface IOpenFileService
    public interface IOpenFileService
    {
        bool ChangeSavePreferencesAfterOpening { get; set; }
        bool LoadOlmData(string filename, Ralsanex.Olm.OlmStorage.PartialMode loadMode, out string message);
    }
    #endregion
}
