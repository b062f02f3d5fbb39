namespace Ralsanex.Kernos.UI.Framework.Controls
{
    public delegate void TypedCollectionBaseEventHandler<TItem>(object sender, TypedCollectionBaseItemArgs<TItem> args);
}
