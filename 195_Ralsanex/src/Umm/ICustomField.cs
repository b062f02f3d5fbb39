namespace Ralsanex.Umm
{
    /// <summary>
    /// Custom field.
    /// </summary>
    internal interface ICustomField
    {
        /// <summary>
        /// Field Name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Field Value.
        /// </summary>
        string Value { get; set; }
    }
}
