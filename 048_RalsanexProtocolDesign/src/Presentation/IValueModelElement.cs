namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Allows getting and setting a value;
    /// </summary>
    public interface IValueModelElement<T> : IModelElement
    {
        /// <summary>
        /// Get or set the value held in this data object
        /// </summary>
        T Value { get; set; }
    }
}
