namespace Ralsanex.FastReporter.ElvoNix
{
    /// <summary>
    /// The chromatic dispersion result of a CD test file, as the EC server lists it (values as the JSON gives them).
    /// </summary>
    public class CdResult
    {
        public string DISPERSION_1550 { get; set; }
        public string SLOPE_1550 { get; set; }
        public string COEFF_1550 { get; set; }
        public string MAXIMUM_DISPERSION { get; set; }
        public string LAMBDA_ZERO { get; set; }
        public string LAMBDA_ZERO_SLOPE { get; set; }
    }
}
