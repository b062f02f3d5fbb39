namespace Ralsanex.FastReporter.iOLM.Winforms.Classes
{
    /// <summary>
    /// Selects how much of an extracted iOLM configuration is applied.
    /// </summary>
    public enum ConfigApplyType
    {
        /// <summary>
        ///The complete .. extracted IOLM Config file is to be applied on the iolm optics controller
        /// </summary>
        FullFile,
        /// <summary>
        ///Only threshold file is to be applied and rest of the component will be fetched from the existing iolm config.
        /// </summary>
        OnlyThresholds
    }
}
