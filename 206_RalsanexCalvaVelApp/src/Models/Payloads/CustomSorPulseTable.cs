/*
 * One pulse table row: acquisition time as text, maximum length and pulse.
 */
namespace Ralsanex.CalvaVel.App.Models.Payloads
{
    public class CustomSorPulseTable
    {
        public string AcquisitionTime { get; set; }
        public int MaxLength { get; set; }
        public int Pulse { get; set; }
    }
}
