namespace Ralsanex.Catalog.Optical.Model.Elements
{
    /// <summary>
    /// An extension to the <see cref="IElement"/> interface used to define elements that can be reverted to their Factory values.
    /// </summary>
    public interface IElementRevertable
    {
        /// <summary>
        /// Reverts an <see cref="IElement"/> to its Factory values, without destroying the element itself.
        /// </summary>
        void RevertToFactory();
    }
}
