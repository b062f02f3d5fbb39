/*
 * Declares three event handler signatures, each passing the sender and an IndexedEventArgs that
 * carries an item index.
 */
namespace Ralsanex.Selnerix.UI.Controls.Win
{
	public delegate void CollectionItemAddedEventHandler(object sender, IndexedEventArgs e);

	public delegate void CollectionItemRemovedEventHandler(object sender, IndexedEventArgs e);

	public delegate void SelectedItemChangedEventHandler(object sender, IndexedEventArgs e);
}
