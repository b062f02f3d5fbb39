/*
 * Holds two error texts, one for each of two measurements.
 */
namespace Ralsanex.FastReporter.OtdrPlug.Classes.Loopback
{
    class ErrorMessage
    {
        public string Measurement1Error { get; set; }
        public string Measurement2Error { get; set; }
    }
}
