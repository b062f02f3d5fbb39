/*
 * Handler signature for item-removed notifications, passing the sender and an IndexedEventArgs.
 */
namespace Ralsanex.Kernos.Windows.Forms;

public delegate void CollectionItemRemovedEventHandler(object sender, IndexedEventArgs e);
