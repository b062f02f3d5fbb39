using Ralsanex.Selnerix.IO.DataTransfer.Olts600Converter.LibraryManagement;

namespace Ralsanex.Selnerix.IO.DataConverter
{
    /// <summary>
    /// Handler called to update status information.
    /// </summary>
    public delegate void UpdateStatusInfoEventHandler(object sender, UpdateStatusInfoEventArgs e);
}
