namespace Ralsanex.FastReporter.Instrument.Model
{
    /// <summary>A support package file the instrument offers for download, as listed in the grid.</summary>
    internal sealed class SupportPackage
    {
        public bool Selected { get; set; }
        public string Name { get; set; }
        public string Identifier { get; set; }
    }
}
