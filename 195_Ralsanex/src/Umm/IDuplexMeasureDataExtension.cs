namespace Ralsanex.Umm
{
    /// <summary>
    /// Duplex measurement data extension.
    /// </summary>
    internal interface IDuplexMeasureDataExtension
    {
        /// <summary>
        /// Direction.
        /// </summary>
        MeasureDirection Direction { get; }
    }
}
