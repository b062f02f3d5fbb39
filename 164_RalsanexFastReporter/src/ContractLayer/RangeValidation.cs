namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// Limits that other fields of the same row put on a range field: the largest minimum and the
    /// smallest maximum, each with the name of the field that sets it.
    /// </summary>
    public class RangeValidation
    {
        public double MinimumFieldValue { get; set; } = double.NaN;
        public string MinimumFieldName { get; set; }
        public double MaximumFieldValue { get; set; } = double.NaN;
        public string MaximumFieldName { get; set; }
    }
}
