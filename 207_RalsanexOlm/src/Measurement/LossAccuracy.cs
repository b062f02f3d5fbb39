using Ralsanex.Otdr.Value;

namespace Ralsanex.Otdr.Measurement
{
    /// <summary>
    /// The accuracies of a measured loss under the names the OLM thresholds validation reads them by.
    /// </summary>
    public static class LossAccuracy
    {
        public const ValueAccuracy Unknown = ValueAccuracy.Unknown;
    }
}
