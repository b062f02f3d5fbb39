namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// The value handed to a setter callback; the callee casts it to the <see cref="SetterArgs{T}"/> of its type.
    /// </summary>
    public interface ISetterArgs
    {
    }
}
