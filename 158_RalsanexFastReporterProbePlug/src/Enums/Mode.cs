using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.ProbePlug.Enums
{
    /// <summary>
    /// The probe plug-in's name for the product mode (FeatureController.Mode) in which files are only viewed: the
    /// restricted edition, FeatureMode.TrialState, as 178 maps the other plug-ins' names.
    /// </summary>
    public static class Mode
    {
        public const int Viewing = (int)FeatureController.FeatureMode.TrialState;
    }
}
