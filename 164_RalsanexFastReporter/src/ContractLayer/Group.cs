namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// A named group of fields (for example the custom identifiers of a measurement).
    /// </summary>
    public class Group
    {
        public Group(string name, FieldCollection fields)
        {
            Name = name;
            Fields = fields ?? new FieldCollection();
        }

        public string Name { get; set; }
        public FieldCollection Fields { get; set; }
    }
}
