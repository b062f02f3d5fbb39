namespace Ralsanex.Kernos.UI.Framework.Controls
{
    /// <summary>
    /// An item of a <see cref="TypedCollectionBase{TOwner, TItem}"/>: the collection points it at
    /// its owner when it is added and clears the link when it is removed.
    /// </summary>
    public interface ITypedCollectionBaseItem<TOwner>
    {
        TOwner Parent { get; set; }
    }
}
