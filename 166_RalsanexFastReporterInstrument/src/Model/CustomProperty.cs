namespace Ralsanex.FastReporter.Instrument.Model
{
    /// <summary>A custom property of a cloud job: its value and the schema giving its title.</summary>
    internal sealed class CustomProperty
    {
        public CustomPropertySchema Schema { get; set; }
        public string Value { get; set; }
    }

    internal sealed class CustomPropertySchema
    {
        public string Title { get; set; }
    }
}
