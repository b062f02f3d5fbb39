namespace Ralsanex.Seda.Pmd
{
    /// <summary>
    /// Sensitivity.
    /// </summary>
    public enum Sensitivity
    {
        /// <summary>
        /// Low Sensitivity
        /// </summary>
        Low,
        /// <summary>
        ///  Medium Sensitivity
        /// </summary>
        Medium,
        /// <summary>
        /// High Sensitivity
        /// </summary>
        High
    }

    /// <summary>
    /// Accuracy.
    /// </summary>
    public enum AccuracyLevel
    {
        /// <summary>
        ///  Low Accuracy
        /// </summary>
        Low,
        /// <summary>
        ///  Standard Accuracy
        /// </summary>
        Standard,
        /// <summary>
        /// Higth Accuracy
        /// </summary>
        High
    }

    /// <summary>
    /// Acquisition Recipe.
    /// </summary>
    public enum AcquisitionRecipeType
    {
        /// <summary>
        /// Quick POTDR QuickCheck Acquisition Recipe
        /// </summary>
        QuickCheck,
        /// <summary>
        /// Standard Acquisition Recipe
        /// </summary>
        Standard,
        /// <summary>
        /// Advanced Acquisition Recipe
        /// </summary>
        Advanced,
    }
}
