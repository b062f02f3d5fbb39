namespace Ralsanex.CalvaVel.App.Constants
{
    /// <summary>
    /// Preferences keys of the search histories.
    /// </summary>
    public static class PreferencesKeys
    {
        public const string RoutesSearchHistoryKey = "RoutesSearchHistory";
        public const string TerminalsSearchHistoryKey = "TerminalsSearchHistory";
    }
}
