/*
 * Shared JSON field names used in message bodies, plus a message count of 10 for ordinary requests
 * and 100 for batch requests.
 */
namespace Ralsanex.TestFlow.Persistency
{
    public static class MessageBodyConstants
    {
        public const string Data = "data";
        public const string Result = "result";
        public const string Entities = "entities";
        public const string Message = "message";
        public const string StartIndex = "startIndex";
        public const int NumberOfMessages = 10;
        public const int BatchNumberOfMessages = 100;
    }
}
