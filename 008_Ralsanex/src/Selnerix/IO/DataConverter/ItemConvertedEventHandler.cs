using Ralsanex.Selnerix.IO.DataTransfer.Olts600Converter.LibraryManagement;

namespace Ralsanex.Selnerix.IO.DataConverter
{
    /// <summary>
    /// Handler called after an item is converted.
    /// </summary>
    public delegate void ItemConvertedEventHandler(object sender, ItemConvertedEventArgs e);
}
