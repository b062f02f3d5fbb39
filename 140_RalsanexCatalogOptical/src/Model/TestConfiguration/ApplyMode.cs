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
        CurrentAndNext = 3
    }
}
