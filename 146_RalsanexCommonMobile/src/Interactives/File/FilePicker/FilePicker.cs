/*
 * Lets the user pick one file and wraps the result, returning null when the picker returns
 * nothing, as on cancel.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Ralsanex.Common.Mobile.Interactives.File.FilePicker
{
    public class FilePicker : IFilePicker
    {
        public async Task<IFileResultData> PickFile(PickOptions options = null)
        {
            var result = await Xamarin.Essentials.FilePicker.PickAsync(options);
            return result == null ? null : new FileResultData(result);
        }
    }
}
