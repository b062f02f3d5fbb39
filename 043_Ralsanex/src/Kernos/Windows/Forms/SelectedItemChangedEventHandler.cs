/*
 * Handler signature for selection-change notifications, passing the sender and an
 * IndexedEventArgs.
 */
namespace Ralsanex.Kernos.Windows.Forms;

public delegate void SelectedItemChangedEventHandler(object sender, IndexedEventArgs e);
