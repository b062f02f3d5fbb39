namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// The columns of the main measurement table behind the main measurement combo box, in the order the view
    /// controller fills them: the item's index in the combo, the file name, the measurement id and the wavelength.
    /// </summary>
    internal enum TableField
    {
        RowIndex,
        FileName,
        MeasurementId,
        WaveLength
    }
}
