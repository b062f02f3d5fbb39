/*
 * Handler signature for item-added notifications, passing the sender and an IndexedEventArgs.
 */
namespace Ralsanex.Kernos.Windows.Forms;

public delegate void CollectionItemAddedEventHandler(object sender, IndexedEventArgs e);
