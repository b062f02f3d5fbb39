/*
 * Holds an OlmPreferences object behind a read-only property, with Save, Delete and Load as
 * separate parameterless calls.
 */
namespace Ralsanex.Catalog.Olm
{
    #region ----------- IOlmPreferencesService -----------
    public interface IOlmPreferencesService
    {
        OlmPreferences Preferences { get; }
        void Save();
        void Delete();
        void Load();
    }
    #endregion
}
