namespace Ralsanex.FastReporter.PPMPlug350
{
    /// <summary>
    /// Represents the interface for threshold builder
    /// </summary>
    interface IThresholdBuilder
    {
        /// <summary>
        /// Builds the threshold information
        /// </summary>
        void BuildThresholdInformation();
    }
}
