/*
 * Pairs an AnalysisSetup with an enabled flag; the setup can be replaced later, but the flag is
 * set once.
 */
namespace Ralsanex.Fip.Models.TestConfiguration
{
    public class AnalysisSetupInfo
    {
        public AnalysisSetup AnalysisSetup { get; set; }
        public bool IsEnabled { get; private set; }

        public AnalysisSetupInfo(AnalysisSetup setup, bool isEnabled)
        {
            AnalysisSetup = setup;
            IsEnabled = isEnabled;
        }
    }
}
