/*
 * Timestamp format whose 'Z' is literal text, so formatting never converts values to UTC.
 */
namespace Ralsanex.TestFlow.TFSCommunication
{
    public static class Constants
    {
        public const string DateFormatWithUtc = @"yyyy-MM-dd'T'HH:mm:ss'Z'";
    }
}
