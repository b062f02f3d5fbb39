namespace Ralsanex.FastReporter.Instrument.Properties
{
    /// <summary>
    /// The measurement names of the instrument part; the host's job validator names this class (no key is read yet).
    /// </summary>
    public class ResourcesMeasurements
    {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("Ralsanex.FastReporter.Instrument.Properties.Resources", typeof(ResourcesMeasurements).Assembly);
    }
}
