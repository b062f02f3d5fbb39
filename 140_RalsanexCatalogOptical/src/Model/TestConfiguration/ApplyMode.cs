namespace Ralsanex.Catalog.Optical.Model.TestConfiguration
{
    /// <summary>
    /// Define the Apply modes
    /// </summary>
    public enum ApplyMode
    {
        /// <summary>
        /// Apply settings to next launched test.
        /// </summary>
        Next = 1,

        /// <summary>
        /// Apply settings to current test results.
        /// </summary>
        Current = 2,

        /// <summary>
        /// Apply settings to both the next launched tests and the existing test results.
        /// </summary>
        CurrentAndNext = 3,

        // The identification repositories of a measurement taken online, of one downloaded from TestFlow, and of the file
        // name alone (the iOLM catalog, 139).
        Online = 4,

        Downloaded = 8,

        FileName = 16,

        // The identification repository shared by the measurements of a session (the iOLM catalog, 139).
        Session = 32,

        // The identification the OTDR catalog (142) names a file with when it is saved, the one it applies when all the
        // traces of a sequence are acquired and saved automatically, and the one it reads the wavelengths of a test from.
        OnlyWhenFileIsSaved = 64,

        OnlyWhenFileIsSavedOrOnlyWhenAllTracesAreSequencedAndAutoSaveActive = 128,

        Test = 256,

        // The identification changes the iOLM catalog (139) tells apart: applied when a result is loaded or by the user,
        // the modes offered after a test (save, export), and the repositories of the final configuration and of the
        // configuration set up before a test.
        Load = 512,

        User = 1024,

        Save = 2048,

        Export = 4096,

        FinalConfiguration = 8192,

        ConfigurationSetup = 16384
    }
}
