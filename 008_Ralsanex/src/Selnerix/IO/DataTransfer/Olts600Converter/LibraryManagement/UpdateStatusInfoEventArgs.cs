using System;

namespace Ralsanex.Selnerix.IO.DataTransfer.Olts600Converter.LibraryManagement
{
    /// <summary>
    /// Arguments of UpdateStatusInfoEventHandler, raised when the status information is updated.
    /// </summary>
    public class UpdateStatusInfoEventArgs : EventArgs
    {
    }
}
