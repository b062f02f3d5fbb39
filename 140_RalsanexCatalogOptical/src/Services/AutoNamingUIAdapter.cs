namespace Ralsanex.Catalog.Optical.Services
{
    /// <summary>
    /// The ids of the auto-naming fields whose values AutoNamingService cleans before they go into a
    /// file name (the first wavelength keeps only its digits and separators; analysis and
    /// sub-circuit follow the first-wavelength setting). They follow the application-specific
    /// field ids (100 + field) so that no other field shares them.
    /// </summary>
    public static class AutoNamingUIAdapter
    {
        public enum FieldID
        {
            FirstWavelengthCustomID = 200,
            AnalysisCustomID = 201,
            SubCircuitCustomID = 202
        }
    }
}
