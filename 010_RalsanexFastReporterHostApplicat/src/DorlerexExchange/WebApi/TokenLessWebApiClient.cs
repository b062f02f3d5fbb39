/*
 * Sends a complement file's bytes to a bucket URL with a plain HTTP PUT and reports whether the
 * server answered with a success status.
 */
using Ralsanex.FastReporter.Contracts.Classes;
using Ralsanex.FastReporter.HostApplication.Exchange;
using Ralsanex.FastReporter.HostApplication.Exchange.WebApi;
using System.IO;
using System.Net.Http;

namespace Ralsanex.FastReporter.HostApplication.DorlerexExchange.WebApi
{
    internal sealed class TokenLessWebApiClient : WebApiClient
    {
        public TokenLessWebApiClient(AppInfo appInfo, WebExceptionHandler exceptionHandler) : base(appInfo, exceptionHandler)
        {
        }

        public static bool UploadAttachmentToBucket(string bucketUrl, DorlerexExchangeComplementsInfo exchangeComplementsInfo)
        {
            // A file path wins over in-memory bytes, and the whole file is read into memory before
            // sending.
            var fileBytes = exchangeComplementsInfo.FilePath != null ? File.ReadAllBytes(exchangeComplementsInfo.FilePath) : exchangeComplementsInfo.FileByte;

            using (var client = new HttpClient())
            using (var content = new ByteArrayContent(fileBytes))
            {
                // Waiting on the task blocks the caller until the PUT finishes; a failed request
                // surfaces as an AggregateException from Wait.
                var responseTask = System.Threading.Tasks.Task.Run(() => client.PutAsync(bucketUrl, content));
                responseTask.Wait();

                using (var response = responseTask.Result)
                {
                    // A non-success status returns false rather than throwing.
                    return response.IsSuccessStatusCode;
                }
            }
        }
    }
}
