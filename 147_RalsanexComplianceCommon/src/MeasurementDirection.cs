namespace Ralsanex.Compliance
{
    /// <summary>
    /// The direction a job validation template expects of a file's measurements (A to B, B to A, or bidirectional),
    /// as the compliance parts (148, 149, 150) read and check it.
    /// </summary>
    public enum MeasurementDirection
    {
        AB,
        BA,
        Bidir
    }
}
