namespace Ralsanex.Olts.Cidm.Olts
{
    /// <summary>
    /// Type of threshold.
    /// </summary>
    enum ThresholdValueType
    {
        /// <summary>
        /// A manual threshold as defined by the CIDM.
        /// </summary>
        Manual, 
        /// <summary>
        /// A customer defined threshold as additional field.
        /// </summary>
        Custom
    }
}
