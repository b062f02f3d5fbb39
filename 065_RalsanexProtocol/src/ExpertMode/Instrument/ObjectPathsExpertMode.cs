namespace Ralsanex.Protocol.ExpertMode.Instrument
{
    /// <summary>
    /// Object path names for expert mode objects. The class holds only constants.
    /// </summary>
    public class ObjectPathsExpertMode
    {
        /// <summary>
        /// Object path to an expert mode injection configuration.
        /// </summary>
        public const string ExpertModeInjection = "ExpertModeInjection";

        /// <summary>
        /// Object path to an expert mode statistic.
        /// </summary>
        public const string ExpertModeStatistic = "ExpertModeStatistic";


        public ObjectPathsExpertMode()
        {
        }
    }
}
