using Ralsanex.Otdr.Value;

namespace Ralsanex.Olm.Threshold
{
    /// <summary>
    /// Whether a deviation was measured with certified accuracy; each value is the <see cref="ValueAccuracy"/> it is
    /// compared with.
    /// </summary>
    public enum ValueCertainty
    {
        Certified = ValueAccuracy.Certified,
        NotCertified = ValueAccuracy.Uncertain,
    }
}
