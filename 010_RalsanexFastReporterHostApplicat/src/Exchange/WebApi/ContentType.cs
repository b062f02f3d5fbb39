/*
 * These are MIME type string constants; because they are const, their values are compiled into
 * each caller.
 */
namespace Ralsanex.FastReporter.HostApplication.Exchange.WebApi
{
    static class ContentType
    {
        public const string JSON = "application/json";
        public const string BYTE_STREAM = "application/octet-stream";
    }
}
