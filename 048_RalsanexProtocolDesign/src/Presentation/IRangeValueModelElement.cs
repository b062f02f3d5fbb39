namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Contains a value of type <see cref="T"/> with Min and Max values
    /// </summary>
    public interface IRangeValueModelElement<T> : IValueModelElement<T>
    {
        /// <summary>
        /// Min and Max bound Value and share its type T.
        /// </summary>
        T Min { get; }
        T Max { get; }
    }
}
