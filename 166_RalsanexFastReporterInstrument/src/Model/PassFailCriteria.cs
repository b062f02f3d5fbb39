namespace Ralsanex.FastReporter.Instrument.Model
{
    /// <summary>A standard (pass/fail criteria) stored on the instrument, as listed in the grid.</summary>
    internal sealed class PassFailCriteria
    {
        public bool Selected { get; set; }
        public string Name { get; set; }
    }
}
