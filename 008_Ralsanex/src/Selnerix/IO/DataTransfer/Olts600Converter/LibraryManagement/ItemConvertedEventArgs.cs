using System;

namespace Ralsanex.Selnerix.IO.DataTransfer.Olts600Converter.LibraryManagement
{
    /// <summary>
    /// Arguments of ItemConvertedEventHandler, raised when an item is converted.
    /// </summary>
    public class ItemConvertedEventArgs : EventArgs
    {
    }
}
