/*
 * Wraps a picked file so that callers get its name and can read its whole content as bytes.
 */
using System.Threading.Tasks;
using Ralsanex.Common.Streams;
using Xamarin.Essentials;

namespace Ralsanex.Common.Mobile.Interactives.File.FilePicker
{
    public class FileResultData : IFileResultData
    {
        private readonly FileResult _fileResult;

        public FileResultData(FileResult fileResult)
        {
            _fileResult = fileResult;
        }

        public string FileName => _fileResult.FileName;

        public async Task<byte[]> ReadContent()
        {
            using (var stream =await _fileResult.OpenReadAsync())
            {
                // The stream is disposed after its bytes are read, so each call opens a fresh
                // stream.
                return stream.ReadFully();
            }
        }

    }
}
