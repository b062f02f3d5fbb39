namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Contains a value of type <see cref="T"/> and a mask string to be applied to the Value.
    /// </summary>
    public interface IMaskValueModelElement<T> : IValueModelElement<T>
    {
        /// <summary>
        /// Mask applied to the displayed Value; it is read-only to consumers.
        /// </summary>
        string MaskString { get; }
    }
}
