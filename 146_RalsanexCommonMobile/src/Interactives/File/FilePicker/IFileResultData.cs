using System.Threading.Tasks;

namespace Ralsanex.Common.Mobile.Interactives.File.FilePicker
{
    /// <summary>
    /// A file the user picked: its name and its bytes.
    /// </summary>
    public interface IFileResultData
    {
        string FileName { get; }
        Task<byte[]> ReadContent();
    }
}
