/*
 * Declares an asynchronous contract for picking one file and returning its data.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Ralsanex.Common.Mobile.Interactives.File.FilePicker
{
    public interface IFilePicker
    {
        /// <summary>
        /// Callers may omit options, passing null.
        /// </summary>
        Task<IFileResultData> PickFile(PickOptions options = null);
    }
}
